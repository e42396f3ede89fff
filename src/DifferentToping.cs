/*
 * Applies saved upgrades to the shop scene once, at startup. Unlocked topping upgrades show their
 * bowl and cream objects, and oven upgrades swap both the oven sprite and the empty-oven sprite on
 * Cakeworking. Unlocked cake trays and donut plates have their lock overlays hidden. Everything is
 * read from SaveData.Instance in Start, so later purchases appear only after the scene loads
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class DifferentToping : MonoBehaviour {

	public GameObject Sterwberybowl;
	public GameObject Chocolatebowl;
	public GameObject cupCakeCream;
	public GameObject cupCakeCreamCherry;

	public GameObject[] cake_lock;
	public GameObject[] DonutPlate_lock;
	public GameObject Oven;
	public Sprite[] Oven_Images;
	public GameObject Cake_Oven;

	void Start () {

		// Upgrade slots 0 to 3 also require the stored Name to match, so an entry with a different
		// name keeps its object hidden.
		if(SaveData.Instance.UpgradeCoffee[0].Name == "Sterwberybowl" && SaveData.Instance.UpgradeCoffee[0].Unlocked){
			Sterwberybowl.SetActive (true);
		}

		if(SaveData.Instance.UpgradeCoffee[1].Name == "Chocolatebowl" && SaveData.Instance.UpgradeCoffee[1].Unlocked){
			Chocolatebowl.SetActive (true);
		}

		if(SaveData.Instance.UpgradeCoffee[2].Name == "CupCream" && SaveData.Instance.UpgradeCoffee[2].Unlocked){
			cupCakeCream.SetActive (true);
		}

		if(SaveData.Instance.UpgradeCoffee[3].Name == "CupCreamCherry" && SaveData.Instance.UpgradeCoffee[3].Unlocked){
			cupCakeCreamCherry.SetActive (true);
		}

		if(SaveData.Instance.UpgradeCoffee[5].Unlocked){
			Oven.GetComponent<Image>().sprite = Oven_Images[0];
			Cake_Oven.GetComponent<Cakeworking>().EmptynOven = Oven_Images[0];
		}

		// Checked after slot 5, so when both oven upgrades are unlocked the slot 6 sprite is the
		// one that stays.
		if(SaveData.Instance.UpgradeCoffee[6].Unlocked){
			Oven.GetComponent<Image>().sprite = Oven_Images[1];
			Cake_Oven.GetComponent<Cakeworking>().EmptynOven = Oven_Images[1];
		}

		if(SaveData.Instance.Caketray[0].Unlocked){
			cake_lock[0].SetActive (false);
		}

		if(SaveData.Instance.Caketray[1].Unlocked){
			cake_lock[1].SetActive (false);
		}

		if(SaveData.Instance.Caketray[2].Unlocked){
			cake_lock[2].SetActive (false);
		}

		if(SaveData.Instance.donutplates[0].Unlocked){
			DonutPlate_lock[0].SetActive (false);
		}

		if(SaveData.Instance.donutplates[1].Unlocked){
			DonutPlate_lock[1].SetActive (false);
		}

		if(SaveData.Instance.donutplates[2].Unlocked){
			DonutPlate_lock[2].SetActive (false);
		}

		if(SaveData.Instance.donutplates[3].Unlocked){
			DonutPlate_lock[3].SetActive (false);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
