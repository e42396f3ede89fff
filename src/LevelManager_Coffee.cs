/*
 * Holds the current level's targets and decides its outcome. levelCheck compares GameManager's
 * served-customer count with TotalCustomers. On a match it pays TargetCoins and any gem reward,
 * clears all customers, saves and reports completion. If there is no match and any customer has
 * left, it clears them and loses the level. Clear puts each customer back in its waiting state and
 * frees every seat.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManager_Coffee : MonoBehaviour
{

	public bool Shake = true;
	public bool Coffee = true;
	public bool[] donut_order = new bool[3] { true, false, false };
	public bool[] cake_order = new bool[3];

	public int TotalCustomers;
	public int CustomerType1;
	public int CustomerType2;
	public int CustomerType3;
	public GameObject Script;

	public int TargetCoins;

	//Ingrediant
	public GameObject[] Ingrediants;

	public static LevelManager_Coffee instance;
	public int LevelCoins;

	bool stawberry;
	bool choklate;
	bool cream;
	bool cherry;

	public GameObject AddCustomerBtn;

	void Start()
	{
		if (instance == null)
		{
			instance = this;
		}

		Script.SetActive(true);

		// A pending added-customer request replaces the configured counts with three customers of
		// type 1 and clears the flag, so it applies to one level start only. It writes through
		// instance, which is this component unless another one started first.
		if (GameManager.Instance.CustomerAdded)
		{
			instance.TotalCustomers = 3;
			instance.CustomerType1 = 3;
			instance.CustomerType2 = 0;
			instance.CustomerType3 = 0;
			GameManager.Instance.CustomerAdded = false;
		}
	}

	public void Clear(List<GameObject> customers)
	{
		for (int i = 0; i < customers.Count; i++)
		{
			customers[i].transform.position = customers[i].GetComponent<CoffeeCustomerManage>().position;
			customers[i].GetComponent<CoffeeCustomerManage>().coins.SetActive(false);
			customers[i].GetComponent<CoffeeCustomerManage>().moodtimer.fillAmount = 1;
			customers[i].GetComponent<CoffeeCustomerManage>().mood = false;
			customers[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = customers[i].GetComponent<CoffeeCustomerManage>().moods[0];
			Coffeecustomerhandling.instance.reset_customer(customers[i], 0);
		}

		for (int i = 0; i < CoffeeCustomerData.instance.PositionOccupied.Length; i++)
		{
			CoffeeCustomerData.instance.PositionOccupied[i] = false;
		}
		Debug.Log("all cleared");
	}


	public void levelCheck()
	{
		if (GameManager.Instance.CurrentLevel >= 1 && GameManager.Instance.CurrentLevel <= 40)
		{
			Debug.Log("Retry Win " + TotalCustomers);

			// The win needs an exact match with TotalCustomers; the loss branch is checked only
			// when that match fails.
			if (GameManager.Instance.Customer_count1 == TotalCustomers)
			{
				// Coins are added before the customers are cleared and before saving, so the
				// reward is part of the saved progress.
				SaveData.Instance.Coins = SaveData.Instance.Coins + TargetCoins;
				Clear(CoffeeCustomerData.instance.Customer_OrderType1);
				Clear(CoffeeCustomerData.instance.Customer_OrderType2);
				Clear(CoffeeCustomerData.instance.Customer_OrderType3);
				Debug.Log("Game Win " + TotalCustomers);
				// The bonus levels give their gems on the win.
				if (GameManager.Instance.CurrentLevel == 8 || GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 24 || GameManager.Instance.CurrentLevel == 32)
				{
					SaveData.Instance.Gems = SaveData.Instance.Gems + 5;
				}

				// Worked case: level 9 adds 3 gems, level 8 adds 5 above, and a level such as 10
				// adds none.
				if (GameManager.Instance.CurrentLevel == 5)
				{
					SaveData.Instance.Gems += 2;
				}
				if (GameManager.Instance.CurrentLevel == 9)
				{
					SaveData.Instance.Gems += 3;
				}
				if (GameManager.Instance.CurrentLevel == 13)
				{
					SaveData.Instance.Gems += 5;
				}
				if (GameManager.Instance.CurrentLevel == 17)
				{
					SaveData.Instance.Gems += 7;
				}
				if (GameManager.Instance.CurrentLevel == 21)
				{
					SaveData.Instance.Gems += 11;
				}
				GSF_SaveLoad.SaveProgress();
				GameManager.Instance.TaskComplete();
			}
			else if (GameManager.Instance.Customer_Backcount1 > 0)
			{
				Debug.Log("level failed customer");
				Debug.Log(GameManager.Instance.Customer_Backcount);
				Clear(CoffeeCustomerData.instance.Customer_OrderType1);
				Clear(CoffeeCustomerData.instance.Customer_OrderType2);
				Clear(CoffeeCustomerData.instance.Customer_OrderType3);
				GameManager.Instance.GameLoose(0);
			}
		}
	}
}
