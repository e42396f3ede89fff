/*
 * Credits coins when a customer is served: CoinsOnPurchasing matches the served object's tag to
 * one of five item prices. It adds that price plus a tip term that shrinks as the mood key rises,
 * and shows the new balance in the coins label. On a listed set of levels, a tip term of zero or
 * less ends the game. Other scripts reach the component through the static instance, and the
 * balance lives in SaveData.Instance.Coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins_ManagmentCoffe : MonoBehaviour {

	/// <summary>
	/// Tip base; the mood key is subtracted from it, so with tip 3 a mood key of 0 adds 3 and a key
	/// of 4 adds -1.
	/// </summary>
	public int tip;
	/// <summary>
	/// Per-item prices. Each tag block below adds one of them, and the pairing does not follow the
	/// field names: Shake uses burgerCoins, Donut uses chickenCoins, Cake uses cokeCoins and Coffee
	/// uses friesCoins.
	/// </summary>
	public int SandwichCoins;
	public int burgerCoins;
	public int friesCoins;
	public int cokeCoins;
	public int chickenCoins;

	public Text coins;
	/// <summary>
	/// Set in Start, so it is null until the first Coins_ManagmentCoffe has started; a second
	/// component started later leaves it unchanged.
	/// </summary>
	public static Coins_ManagmentCoffe instance;

	// Use this for initialization
	void Start () {
		if (instance == null)
		{
			instance = this;
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// TagNumber picks the numbered variant of the Donut, Cake and Sandwich tags, so TagNumber 1
	/// matches Donut1; Shake and Coffee ignore it. Each tag block runs on its own, but an object
	/// has one tag, so at most one block pays. A moodkey outside 0 to 4 matches no loop pass and
	/// pays nothing.
	/// </summary>
	public void CoinsOnPurchasing(GameObject OrderObject, int moodkey, int TagNumber)
	{
		if (OrderObject.transform.CompareTag("Shake"))
		{
			// The loop only stops on i equal to moodkey, so it acts as using moodkey directly when
			// it is 0 to 4; break ends it after the one payment.
			for (int i = 0; i < 5; i++)
			{
				if (moodkey == i)
				{
					// Worked case: burgerCoins 10, tip 3 and moodkey 1 give 10 + 2 = 12 coins.
					// Moodkey 4 gives 10 - 1 = 9, and that negative tip term leads into the level
					// check below.
					SaveData.Instance.Coins += burgerCoins + (tip - i);
					coins.text = SaveData.Instance.Coins.ToString();
					// A zero or negative tip term loses the game at once on the listed levels,
					// after the coins have already been added and shown.
					if (tip - i <= 0)
					{
						if (GameManager.Instance.CurrentLevel == 3 ||
								GameManager.Instance.CurrentLevel == 4 ||
								GameManager.Instance.CurrentLevel == 6 ||
								GameManager.Instance.CurrentLevel == 8 ||
								GameManager.Instance.CurrentLevel == 9 ||
								GameManager.Instance.CurrentLevel == 11 ||
								GameManager.Instance.CurrentLevel == 15 ||
								GameManager.Instance.CurrentLevel == 16 ||
								GameManager.Instance.CurrentLevel == 16 ||
								GameManager.Instance.CurrentLevel == 17 ||
								GameManager.Instance.CurrentLevel == 19 ||
								GameManager.Instance.CurrentLevel == 20 ||
								GameManager.Instance.CurrentLevel == 23 ||
								GameManager.Instance.CurrentLevel == 24 ||
								GameManager.Instance.CurrentLevel == 25 ||
								GameManager.Instance.CurrentLevel == 26 ||
								GameManager.Instance.CurrentLevel == 32 ||
								GameManager.Instance.CurrentLevel == 33 ||
								GameManager.Instance.CurrentLevel == 36)
						{
							GameManager.Instance.GameLoose(0);
						}
					}
					break;
				}
			}
		}

		// The tag is built from TagNumber, so a Donut1 or Donut2 set by Toppings is paid only when
		// the caller passes the matching number.
		if (OrderObject.transform.tag == "Donut" + TagNumber)
		{
			for (int i = 0; i < 5; i++)
			{
				if (moodkey == i)
				{
					SaveData.Instance.Coins += chickenCoins + (tip - i);
					coins.text = SaveData.Instance.Coins.ToString();
					if (tip - i <= 0)
					{
						if (GameManager.Instance.CurrentLevel == 3 ||
								GameManager.Instance.CurrentLevel == 4 ||
								GameManager.Instance.CurrentLevel == 6 ||
								GameManager.Instance.CurrentLevel == 8 ||
								GameManager.Instance.CurrentLevel == 9 ||
								GameManager.Instance.CurrentLevel == 11 ||
								GameManager.Instance.CurrentLevel == 15 ||
								GameManager.Instance.CurrentLevel == 16 ||
								GameManager.Instance.CurrentLevel == 16 ||
								GameManager.Instance.CurrentLevel == 17 ||
								GameManager.Instance.CurrentLevel == 19 ||
								GameManager.Instance.CurrentLevel == 20 ||
								GameManager.Instance.CurrentLevel == 23 ||
								GameManager.Instance.CurrentLevel == 24 ||
								GameManager.Instance.CurrentLevel == 25 ||
								GameManager.Instance.CurrentLevel == 26 ||
								GameManager.Instance.CurrentLevel == 32 ||
								GameManager.Instance.CurrentLevel == 33 ||
								GameManager.Instance.CurrentLevel == 36)
						{
							GameManager.Instance.GameLoose(0);
						}
					}
					break;
				}
			}
		}

		// Cake1 and Cake2 tags set by Toppings are matched the same way; this block pays
		// cokeCoins.
		if (OrderObject.transform.tag == "Cake" + TagNumber)
		{
			for (int i = 0; i < 5; i++)
			{
				if (moodkey == i)
				{
					SaveData.Instance.Coins += cokeCoins + (tip - i);
					coins.text = SaveData.Instance.Coins.ToString();
					if (tip - i <= 0)
					{
						if (GameManager.Instance.CurrentLevel == 3 ||
								GameManager.Instance.CurrentLevel == 4 ||
								GameManager.Instance.CurrentLevel == 6 ||
								GameManager.Instance.CurrentLevel == 8 ||
								GameManager.Instance.CurrentLevel == 9 ||
								GameManager.Instance.CurrentLevel == 11 ||
								GameManager.Instance.CurrentLevel == 15 ||
								GameManager.Instance.CurrentLevel == 16 ||
								GameManager.Instance.CurrentLevel == 16 ||
								GameManager.Instance.CurrentLevel == 17 ||
								GameManager.Instance.CurrentLevel == 19 ||
								GameManager.Instance.CurrentLevel == 20 ||
								GameManager.Instance.CurrentLevel == 23 ||
								GameManager.Instance.CurrentLevel == 24 ||
								GameManager.Instance.CurrentLevel == 25 ||
								GameManager.Instance.CurrentLevel == 26 ||
								GameManager.Instance.CurrentLevel == 32 ||
								GameManager.Instance.CurrentLevel == 33 ||
								GameManager.Instance.CurrentLevel == 36)
						{
							GameManager.Instance.GameLoose(0);
						}
					}
					break;
				}
			}
		}

		// Coffee has no variant number and pays friesCoins.
		if (OrderObject.transform.tag == "Coffee")
		{
			for (int i = 0; i < 5; i++)
			{
				if (moodkey == i)
				{
					SaveData.Instance.Coins += friesCoins + (tip - i);
					coins.text = SaveData.Instance.Coins.ToString();
					if (tip - i <= 0)
					{
						if (GameManager.Instance.CurrentLevel == 3 ||
								GameManager.Instance.CurrentLevel == 4 ||
								GameManager.Instance.CurrentLevel == 6 ||
								GameManager.Instance.CurrentLevel == 8 ||
								GameManager.Instance.CurrentLevel == 9 ||
								GameManager.Instance.CurrentLevel == 11 ||
								GameManager.Instance.CurrentLevel == 15 ||
								GameManager.Instance.CurrentLevel == 16 ||
								GameManager.Instance.CurrentLevel == 16 ||
								GameManager.Instance.CurrentLevel == 17 ||
								GameManager.Instance.CurrentLevel == 19 ||
								GameManager.Instance.CurrentLevel == 20 ||
								GameManager.Instance.CurrentLevel == 23 ||
								GameManager.Instance.CurrentLevel == 24 ||
								GameManager.Instance.CurrentLevel == 25 ||
								GameManager.Instance.CurrentLevel == 26 ||
								GameManager.Instance.CurrentLevel == 32 ||
								GameManager.Instance.CurrentLevel == 33 ||
								GameManager.Instance.CurrentLevel == 36)
						{
							GameManager.Instance.GameLoose(0);
						}
					}
					break;
				}
			}
		}

		// Same numbered-tag rule as the Donut and Cake blocks, checked here with CompareTag.
		if (OrderObject.transform.CompareTag("Sandwich" + TagNumber))
		{
			for (int i = 0; i < 5; i++)
			{
				if (moodkey == i)
				{
					SaveData.Instance.Coins += SandwichCoins + (tip - i);
					coins.text = SaveData.Instance.Coins.ToString();
					if (tip - i <= 0)
					{
						if (GameManager.Instance.CurrentLevel == 3 ||
								GameManager.Instance.CurrentLevel == 4 ||
								GameManager.Instance.CurrentLevel == 6 ||
								GameManager.Instance.CurrentLevel == 8 ||
								GameManager.Instance.CurrentLevel == 9 ||
								GameManager.Instance.CurrentLevel == 11 ||
								GameManager.Instance.CurrentLevel == 15 ||
								GameManager.Instance.CurrentLevel == 16 ||
								GameManager.Instance.CurrentLevel == 16 ||
								GameManager.Instance.CurrentLevel == 17 ||
								GameManager.Instance.CurrentLevel == 19 ||
								GameManager.Instance.CurrentLevel == 20 ||
								GameManager.Instance.CurrentLevel == 23 ||
								GameManager.Instance.CurrentLevel == 24 ||
								GameManager.Instance.CurrentLevel == 25 ||
								GameManager.Instance.CurrentLevel == 26 ||
								GameManager.Instance.CurrentLevel == 32 ||
								GameManager.Instance.CurrentLevel == 33 ||
								GameManager.Instance.CurrentLevel == 36)
						{
							GameManager.Instance.GameLoose(0);
						}
					}
					break;
				}
			}
		}
	}

}
