/*
 * Keeps one persistent billing component that works with the VoxelBusters native billing plugin.
 * Awake and Instance make the first component the shared instance that survives scene loads and
 * destroy any later duplicate. Start then asks the store for the product list configured in
 * NPSettings. While enabled it listens for purchase and restore results, and a successful result
 * for the product whose identifier is PurchaseId[0] hides the ConsoliAds banner and sets its
 * hideAds flag.
 */
using UnityEngine;
using VoxelBusters.Utility;
using VoxelBusters.NativePlugins;

public class PurchaseController : MonoBehaviour
{
    /// <summary>
	/// Defines singleton instance.
	/// </summary>
	private static PurchaseController _instance;
    public string[] PurchaseId;

    private PurchaseController()
    {
    }

    #region Properties
    /// <summary>
    /// Finds a component in the scene on first use when Awake has not yet set one, and marks its
    /// object to survive scene loads; returns null if none exists.
    /// </summary>
    public static PurchaseController Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType< PurchaseController >();
				
				if (_instance && _instance.gameObject)
					DontDestroyOnLoad (_instance.gameObject);
			}

			return _instance;
		}
	}
	#endregion
	#region MonoBehaviour Methods
	void Awake ()
	{
		Debug.Log ("Awake called !" + name);
		
		//Singleton pattern
		if (_instance == null){
			_instance = this;
			DontDestroyOnLoad (gameObject);
		}else{
			// Any later copy destroys its whole GameObject, so only the first instance stays alive
			// to receive billing results.
			if (this != _instance)
				Destroy (this.gameObject);
		}
	}
    void Start()
    {
        RequestBillingProducts();
    }

    #endregion

    #region Billing methods
    /// <summary>
    /// Buys the product.
    /// </summary>
    public void BuyProduct(int  num)
    {
        // num indexes the plugin's configured product array, not PurchaseId; the outcome arrives
        // later through OnDidFinishTransaction.
        NPBinding.Billing.BuyProduct(NPSettings.Billing.Products[num]);
    }

    /// <summary>
    /// Restores the product.
    /// </summary>
    public void RestoreProduct()
    {
        NPBinding.Billing.RestorePurchases();
    }

    /// <summary>
    /// Requests for billing products.
    /// </summary>
    public void RequestBillingProducts()
    {
        NPBinding.Billing.RequestForBillingProducts(NPSettings.Billing.Products);
    }
    /// <summary>
    /// Handlers are attached only while the component is enabled and removed in OnDisable, so a
    /// disabled or destroyed object stops receiving billing results.
    /// </summary>
    void OnEnable()
    {
        // Registering for events   
        Billing.DidFinishRequestForBillingProductsEvent += OnDidFinishProductsRequest;
        Billing.DidFinishProductPurchaseEvent           += OnDidFinishTransaction;
        Billing.DidFinishRestoringPurchasesEvent        += OnDidFinishRestoringPurchases;
    }

    void OnDisable()
    {
        // Unregistering from events   
        Billing.DidFinishRequestForBillingProductsEvent -= OnDidFinishProductsRequest;
        Billing.DidFinishProductPurchaseEvent           -= OnDidFinishTransaction;
        Billing.DidFinishRestoringPurchasesEvent        -= OnDidFinishRestoringPurchases;
    }

    void OnDidFinishRestoringPurchases(BillingTransaction[] _transactions, string _error)
    {
        Debug.Log(string.Format("Received restore purchases response. Error = {0}.", _error.GetPrintableString()));

        if (_transactions != null)
        {
            Debug.Log(string.Format("Count of transaction information received = {0}.", _transactions.Length));

            foreach (BillingTransaction _transaction in _transactions)
            {
                Debug.Log("Product Identifier = " + _transaction.ProductIdentifier);
                // Restored transactions are matched by identifier; one that does not match
                // PurchaseId[0] reads PurchaseId[1], so the array needs at least two entries.
                if(_transaction.ProductIdentifier == PurchaseId[0]){
                    ConsoliAds.Instance.HideBanner();
                    ConsoliAds.Instance.hideAds = true;
                }
                else if(_transaction.ProductIdentifier == PurchaseId[1]){
                }
            }
        }
    }
    void OnDidFinishTransaction(BillingTransaction _transaction)
    {
     
        // Only a transaction that is both verified and purchased changes anything; all other
        // states are ignored.
        if(_transaction!=null && _transaction.VerificationState == eBillingTransactionVerificationState.SUCCESS && _transaction.TransactionState == eBillingTransactionState.PURCHASED)
        {
            if (_transaction.ProductIdentifier == PurchaseId[0])
            {
                ConsoliAds.Instance.HideBanner();
                ConsoliAds.Instance.hideAds = true;

            }
            else if (_transaction.ProductIdentifier == PurchaseId[1])
            {
            }
        }
    }
    void OnDidFinishProductsRequest(BillingProduct[] _regProductsList, string _error)
    {
    }
    #endregion
   
}
