/*
 * Adds a topping to the first eligible plated donut or cake. It changes the item's look and sets
 * its tag to Donut1, Donut2, Cake1 or Cake2 so CoinsOnPurchasing can price it, and records the
 * topping number in GameManager. Each call changes at most one item, the lowest index that
 * qualifies.
 */
using UnityEngine;
using UnityEngine.UI;

public class Toppings : MonoBehaviour {

	public GameObject[] NewDonuts;
	public GameObject[] Donuts;
	public GameObject[] plates;
	public GameObject[] Cake;
	
	private int donutCount;
	private int cakeCount;
	
	public Sprite StrawberryDonut;
	public Sprite ChocklateDonut;


	
	void Start () {
		
		// Counts are cached from the array lengths at Start; plates must have at least as many
		// entries as NewDonuts, since the donut loops index both.
		donutCount = NewDonuts.Length;
		cakeCount = Cake.Length;

	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	public void StrawberryTopping_Appearance()
	{		
			for (int i = 0; i < donutCount; i++) {
				// A donut qualifies only when its plate is occupied, it is plated and it has no
				// topping yet, so strawberry and chocolate never combine.
				if (plates [i].GetComponent<platting_food> ().plate_occupied && NewDonuts [i].GetComponent<Donut_working> ().DonutPlated && !NewDonuts [i].GetComponent<Donut_working> ().StawTopping && !NewDonuts [i].GetComponent<Donut_working> ().ChocklateTopping) {
					NewDonuts [i].GetComponent<Donut_working> ().StawTopping = true;
					NewDonuts [i].GetComponent<Image> ().sprite = StrawberryDonut;
					GameManager.Instance.DonutTagNumber = 1;
					NewDonuts [i].tag = "Donut1";
					break;
				}
			}
	}
	
	public void ChocklateTopping_Appearance()
	{
		
		for (int i=0;i<donutCount;i++) {
			if (plates [i].GetComponent<platting_food> ().plate_occupied && NewDonuts [i].GetComponent<Donut_working> ().DonutPlated && !NewDonuts [i].GetComponent<Donut_working> ().StawTopping && !NewDonuts [i].GetComponent<Donut_working> ().ChocklateTopping) {
				NewDonuts [i].GetComponent<Donut_working> ().ChocklateTopping = true;
				NewDonuts [i].GetComponent<Image> ().sprite = ChocklateDonut;
				GameManager.Instance.DonutTagNumber = 2;
				NewDonuts [i].tag = "Donut2";
				break;
			}
		}
		
	}
	
	
	public void CreamCakeTopping_Appearance()
	{
		
		for (int i=0;i<cakeCount;i++) {
			// Cream needs a plated cake without cream or cherry, and cherry below needs cream
			// already, so cherry always comes second.
			if (Cake [i].GetComponent<CakePlatting> ().CakePlated && !Cake [i].GetComponent<CakePlatting> ().CreamTopping && !Cake [i].GetComponent<CakePlatting> ().CherryTopping) {
				Cake [i].GetComponent<CakePlatting> ().CreamTopping = true;
				Cake [i].transform.GetChild (0).gameObject.SetActive (true);
				GameManager.Instance.CakeTagNumber = 1;
				// The tag must be defined in the project's tag list, or Unity throws when it is
				// assigned.
				Cake [i].tag = "Cake1";
				break;
			}
		}
		
	}
	
	
	public void CherryCakeTopping_Appearance()
	{
		
		for (int i=0;i<cakeCount;i++) {
			if (Cake [i].GetComponent<CakePlatting> ().CakePlated && Cake [i].GetComponent<CakePlatting> ().CreamTopping && !Cake [i].GetComponent<CakePlatting> ().CherryTopping) {
				
				Cake [i].GetComponent<CakePlatting> ().CherryTopping = true;
				Cake [i].transform.GetChild (1).gameObject.SetActive (true);
				GameManager.Instance.CakeTagNumber = 2;
				Cake [i].tag = "Cake2";
				break;
			}
		}
		
	}
}
