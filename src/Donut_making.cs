/*
 * Drives one donut on the fryer through raw, cooking, cooked and burnt states. While Donut is set,
 * Update fills the timer image. When it is full, the donut turns cooked, pulses and has its Button
 * enabled, and a second full fill burns it. cooked_Donuts sends a cooked donut to the first free
 * plate, and the wait and delay coroutines then show that plate's donut and reset this one to raw
 * at its start position. A burnt donut is thrown aside, costs coins, counts as waste and can end
 * the level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Donut_making : MonoBehaviour {

	public GameObject t2;
	public GameObject t3;
	public GameObject t4;


	public static Donut_making instance;
	public bool DonutTray;

	public GameObject[] plates;

	/// <summary>
	/// Local start position taken in Start; delay and burnt put the donut back here after it has
	/// been moved.
	/// </summary>
	Vector3 position;

	public bool Donut;
	public bool cookedDonut;
	public Image timer;
	public GameObject[] NewDonut;

	bool donut_gp = true;
	bool donut_gp_1 = true;

	/// <summary>
	/// Number of plates usable for cooked donuts, computed once in Start, so a plate unlocked later
	/// is not used until the scene starts again.
	/// </summary>
	private int PlateValue;
	

	void Start () 
	{
		if (instance == null)
		{
			instance = this;
		}
		position = new Vector3 (gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
		 	PlateValue = UnlockedPlates ();
	}
	public int UnlockedPlates()
	{
		// Plate 0 is counted without checking its flag, and the loop adds each other unlocked
		// plate; with four entries where 1 and 3 are unlocked, the result is 3.
		int count = 1;
		for (int i = 1; i < SaveData.Instance.donutplates.Count; i++) {
			if (SaveData.Instance.donutplates [i].Unlocked) {
				count++;
			}
		}
		return count;
	}


	void Update () 
	{

		if (Donut) {
			Sounds_Coffeeshop.instance.CookSound.SetActive(true);
			// At 0.003 per frame the fill reaches 1 after about 334 frames, so the cooking time
			// depends on the frame rate.
			timer.fillAmount+=0.003f;

			if(timer.fillAmount>=1f){

				// On level 1 this swaps two objects only the first time a donut finishes cooking;
				// donut_gp_1 stops it from repeating.
				if(GameManager.Instance.CurrentLevel == 1 && donut_gp_1){
					t2.SetActive(false);
					t3.SetActive(true);
					donut_gp_1 = false;
				}

				Sounds_Coffeeshop.instance.DonutCook.GetComponent<AudioSource>().Stop();
				Donut=false;
				timer.fillAmount=0;
				gameObject.GetComponent<Image>().sprite = WorkButton.instance.cooked_food[0];
				cookedDonut=true;
				iTween.ScaleTo(gameObject,iTween.Hash("y",1.2f ,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
				gameObject.GetComponent<Button>().enabled=true;
				gameObject.transform.GetChild(1).gameObject.SetActive(false);

			}
		}

		if (cookedDonut) {

			// The same fill restarts from 0 after cooking, so a donut that is not collected burns
			// after a second, equal period.
			timer.fillAmount+=0.003f;
			if(timer.fillAmount>=1f){
				cookedDonut=false;
				timer.fillAmount=0;
				gameObject.GetComponent<Button>().enabled=false;
				iTween.ScaleTo(gameObject,iTween.Hash("y",1f ,"easetype",iTween.EaseType.linear));

				gameObject.GetComponent<Image>().sprite = WorkButton.instance.burnt_food[0];
				// Started by name, so the string must match the coroutine's name; the value 4
				// selects the penalty branch in burnt.
				StartCoroutine("burnt",4);

			}
		}


	}
	public void cooked_Donuts()
	{

		if(GameManager.Instance.CurrentLevel == 1 && donut_gp){
			t3.SetActive(false);
			t4.SetActive(true);
			donut_gp = false;
		}

		iTween.ScaleTo(gameObject,iTween.Hash("y",1f  ,"easetype",iTween.EaseType.linear));
		
		// Only the first PlateValue plates are searched, so plates must hold at least that many
		// entries. When all of them are occupied nothing moves and cookedDonut stays set, so the
		// donut keeps heading toward burning.
		for(int i=0;i<PlateValue;i++){
			if(!plates[i].GetComponent<platting_food>().plate_occupied){
				
				gameObject.GetComponent<Donut_making>().DonutTray=false;
				plates[i].GetComponent<platting_food>().plate_occupied=true;
				
				cookedDonut = false;

				gameObject.transform.GetChild(0).gameObject.SetActive(false);	
				iTween.MoveTo(gameObject,iTween.Hash("x",plates[i].transform.position.x,"y",plates[i].transform.position.y,"z",plates[i].transform.position.z,"time",0.25f,"easetype",iTween.EaseType.linear));
				GameManager.Instance.DonutTagNumber=0;
				gameObject.GetComponent<Button>().enabled = false;
				// The index tells wait which plated donut to show; its 0.29 second wait outlasts
				// the 0.25 second move.
				StartCoroutine("wait",i);

				break;
			}
		}
	}

	IEnumerator wait(int i)
	{
		yield return new WaitForSeconds (0.29f);
		NewDonut[i].SetActive(true);
		NewDonut [i].GetComponent<DragWork> ().enabled = true;
		NewDonut[i].GetComponent<Donut_working>().DonutPlated = true;
		StartCoroutine("delay",1);
	}
	
	IEnumerator delay(int val)
	{
		Sounds_Coffeeshop.instance.CookSound.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		transform.localPosition = position;
		gameObject.SetActive(false);
		iTween.Stop(gameObject);

		// wait passes 1, which restores the raw sprite and the child that was hidden when cooking
		// finished.
		if (val==1) {
			gameObject.GetComponent<Image>().sprite = WorkButton.instance.raw_food[0];
			gameObject.transform.GetChild(1).gameObject.SetActive(true);
			DonutTray=false;
			gameObject.GetComponent<Button>().enabled=false;
		}
	}

	IEnumerator burnt(int val)
	{
		Sounds_Coffeeshop.instance.CookSound.SetActive(false);
		iTween.MoveTo(gameObject,iTween.Hash("x",-401f,"y",-151f,"z",10f,"time",1f,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(1);

		gameObject.SetActive(false);
		transform.localPosition = position;
		
		gameObject.transform.GetChild(0).gameObject.SetActive(false);

		if (val==4) {

			GameManager.Instance.Donut_tray=GameManager.Instance.Donut_tray-1;
			gameObject.GetComponent<Image>().sprite = WorkButton.instance.raw_food[0];
			DonutTray=false;

			gameObject.transform.GetChild(0).gameObject.SetActive(true);
			// Deducts two less than WorkButton's wastageDeduction, so a value of 5 costs 3 coins;
			// progress is saved right after.
			SaveData.Instance.Coins = SaveData.Instance.Coins-(WorkButton.instance.wastageDeduction-2);
		}
		
		GSF_SaveLoad.SaveProgress();

		Coins_ManagmentCoffe.instance.coins.text = SaveData.Instance.Coins.ToString();
		
		iTween.Stop(gameObject);
		
		GameManager.Instance.WasteFood_Donut = GameManager.Instance.WasteFood_Donut + 1;
		
		// levelCheck runs before the waste loss for the listed levels below, so its win or
		// customer-loss handling happens first.
		LevelManager_Coffee.instance.levelCheck();
		
		if (GameManager.Instance.CurrentLevel == 7 ||
				GameManager.Instance.CurrentLevel == 10 ||
				GameManager.Instance.CurrentLevel == 11 ||
				GameManager.Instance.CurrentLevel == 12 ||
				GameManager.Instance.CurrentLevel == 15 ||
				GameManager.Instance.CurrentLevel == 18 ||
				GameManager.Instance.CurrentLevel == 20 ||
				GameManager.Instance.CurrentLevel == 21 ||
				GameManager.Instance.CurrentLevel == 22 ||
				GameManager.Instance.CurrentLevel == 23 ||
				GameManager.Instance.CurrentLevel == 24 ||
				GameManager.Instance.CurrentLevel == 25 ||
				GameManager.Instance.CurrentLevel == 26 ||
				GameManager.Instance.CurrentLevel == 28 ||
				GameManager.Instance.CurrentLevel == 29 ||
				GameManager.Instance.CurrentLevel == 30 ||
				GameManager.Instance.CurrentLevel == 36 ||
				GameManager.Instance.CurrentLevel == 38 ||
				GameManager.Instance.CurrentLevel == 39
				)
		{
			GameManager.Instance.GameLoose ( 0 );
		}
	}
}
