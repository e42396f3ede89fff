// Stand-in for the VoxelBusters billing SDK (NPBinding.Billing), which is not rebuilt here: no
// store is reached. It answers unpaid: a purchase finishes failed and a restore finds nothing.
// Only a test's own call to CompletePurchaseForTest makes a purchase succeed.
using System.Collections.Generic;

namespace VoxelBusters.Utility
{
    public static class StringExtensions
    {
        public static string GetPrintableString(this string value) => value ?? "NULL";
    }
}

namespace VoxelBusters.NativePlugins
{
    public enum eBillingTransactionState { PURCHASED, FAILED, RESTORED, REFUNDED }

    public enum eBillingTransactionVerificationState { NOT_CHECKED, SUCCESS, FAILED }

    public class BillingProduct
    {
        public string Name;
        public string ProductIdentifier;
    }

    public class BillingTransaction
    {
        public string ProductIdentifier;
        public eBillingTransactionState TransactionState;
        public eBillingTransactionVerificationState VerificationState;
        public string Error;
    }

    public class BillingSettings
    {
        public BillingProduct[] Products = new BillingProduct[0];
    }

    public static class NPSettings
    {
        public static BillingSettings Billing { get; internal set; } = new BillingSettings();
    }

    public static class NPBinding
    {
        public static Billing Billing { get; } = new Billing();
    }

    public class Billing
    {
        public delegate void RequestForBillingProductsCompletion(BillingProduct[] products, string error);
        public delegate void ProductPurchaseCompletion(BillingTransaction transaction);
        public delegate void RestorePurchasesCompletion(BillingTransaction[] transactions, string error);

        public static event RequestForBillingProductsCompletion DidFinishRequestForBillingProductsEvent;
        public static event ProductPurchaseCompletion DidFinishProductPurchaseEvent;
        public static event RestorePurchasesCompletion DidFinishRestoringPurchasesEvent;

        /// <summary>The products asked for, request by request.</summary>
        public readonly List<BillingProduct[]> Requests = new List<BillingProduct[]>();

        public void RequestForBillingProducts(BillingProduct[] products)
        {
            Requests.Add(products);
            // Answers before returning, with the products exactly as passed and no error, where
            // the SDK asks the store and answers later.
            DidFinishRequestForBillingProductsEvent?.Invoke(products, null);
        }

        public void BuyProduct(BillingProduct product) => Finish(product, eBillingTransactionState.FAILED,
            eBillingTransactionVerificationState.FAILED, "No payment was made.");

        public void RestorePurchases() => DidFinishRestoringPurchasesEvent?.Invoke(new BillingTransaction[0], null);

        /// <summary>For a test's own use only: the store answers that the product was paid for.</summary>
        public void CompletePurchaseForTest(BillingProduct product) => Finish(product, eBillingTransactionState.PURCHASED,
            eBillingTransactionVerificationState.SUCCESS, null);

        static void Finish(BillingProduct product, eBillingTransactionState state, eBillingTransactionVerificationState verification, string error) =>
            DidFinishProductPurchaseEvent?.Invoke(new BillingTransaction
            {
                ProductIdentifier = product.ProductIdentifier, TransactionState = state, VerificationState = verification, Error = error
            });

        internal static void Reset()
        {
            DidFinishRequestForBillingProductsEvent = null;
            DidFinishProductPurchaseEvent = null;
            DidFinishRestoringPurchasesEvent = null;
            NPBinding.Billing.Requests.Clear();
            NPSettings.Billing = new BillingSettings();
        }
    }
}
