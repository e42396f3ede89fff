/*
 * Drives the food stations: placing donuts on free fryers, running the shake machine and returning
 * finished items to their starting state. Awake counts how many fryer and shake slots the save
 * data marks unlocked, hiding their lock overlays, and those counts bound the slot searches in
 * DonutAppearence and ShakeAppearence. Each appearance call fills at most one free slot in stove1,
 * and DonutReset and ShakeReset clear the slot flags so it can be used again. On level 1 the t1,
 * t2, t9 and t10 objects are switched once each, guarded by the dount_gp flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WorkButton : MonoBehaviour
{
    public GameObject t1;
    public GameObject t2;
    public GameObject t9;
    public GameObject t10;

    /// <summary>
    /// Shared by both stations: entries used by DonutAppearence also need a Donut_making component,
    /// and the first fryervalue or ShakeValue entries must exist.
    /// </summary>
    public GameObject[] stove1;
    public Sprite[] cooked_food;
    public Sprite[] burnt_food;
    public Sprite[] raw_food;
    public GameObject[] Locks_Data;
    public GameObject[] Donut_Lock;
    public int wastageDeduction;
    bool dount_gp = true;
    bool dount_gp_1 = true;
    bool dount_gp_2 = true;

    public GameObject ShakeMachine;
    private int fryervalue;
    private int ShakeValue;
    public static WorkButton instance;

    void Awake() {

        if (instance == null)
        {
            instance = this;
        }
        fryervalue = UnlockedDonutGrills();
        ShakeValue = UnlockedShaked();
        Debug.Log("Test " + ShakeValue);
    }
	// Use this for initialization
	void Start () {

        if(GameManager.Instance.CurrentLevel == 1 && dount_gp_2) { t1.SetActive(true); dount_gp_2 = false; }



    }
	
	void FixedUpdate () {




    }
    public int UnlockedDonutGrills()
    {
        // Slot 0 is counted as always available, so the loop starts at 1. Example: three fryers in
        // save data with only index 2 unlocked gives count 2 and hides Donut_Lock[2]; Donut_Lock
        // needs an entry for each unlocked index.
        int count = 1;
        
        for (int i = 1; i < SaveData.Instance.Donutfryer.Count; i++)
        {
            if (SaveData.Instance.Donutfryer[i].Unlocked == true)
            {
                Donut_Lock[i].SetActive(false);
                count += 1;
            }
        }
        return count;

    }
    public int UnlockedShaked()
    {
        int count = 1;
        
        for (int i = 1; i < SaveData.Instance.Shaketray.Count; i++)
        {
            if (SaveData.Instance.Shaketray[i].Unlocked == true)
            {
                Locks_Data[i].SetActive(false);
                count += 1;
            }
        }
        return count;

    }
    //For Donut Appearence
    public void DonutAppearence(){

        if (GameManager.Instance.CurrentLevel == 1 && dount_gp) {
            t1.SetActive(false);
            t2.SetActive(true);
            dount_gp = false;
        }
        for (int i = 0; i < fryervalue; i++){

            if (!stove1[i].GetComponent<Donut_making>().DonutTray){//if the donut making stove is free .. we show a donut on the first available one

                stove1[i].SetActive(true);
                Sounds_Coffeeshop.instance.DonutCook.GetComponent<AudioSource>().Play();
                stove1[i].transform.GetChild(0).gameObject.SetActive(true);
                stove1[i].GetComponent<Donut_making>().DonutTray = true;
                stove1[i].GetComponent<Donut_making>().Donut = true;
                // Exactly one free fryer is filled per call and the shared tray counter rises by
                // one; if all fryervalue slots are busy nothing happens.
                GameManager.Instance.Donut_tray += 1;

                break;
            }
        }
    }
    public void DonutReset(GameObject donut){
        GameManager.Instance.DonutTagNumber = 0;
        donut.GetComponent<DragWork>().enabled = false;
        // Returns the donut to its plain cooked form: tag suffix 0, the first cooked sprite and no
        // plating or toppings.
        donut.tag = "Donut0";
        donut.GetComponent<Image>().sprite = cooked_food[0];
        donut.GetComponent<Donut_working>().DonutPlated = false;
        donut.GetComponent<Donut_working>().ChocklateTopping = false;
        donut.GetComponent<Donut_working>().StawTopping = false;
        // Names D1 to D4 map to plates 0 to 3, freeing that plate and snapping the donut onto it;
        // any other name keeps its current position.
        if (donut.name == "D1") {
            Donut_making.instance.plates[0].GetComponent<platting_food>().plate_occupied = false;
            donut.transform.position = Donut_making.instance.plates[0].transform.position;
        }
        if (donut.name == "D2") {
            Donut_making.instance.plates[1].GetComponent<platting_food>().plate_occupied = false;
            donut.transform.position = Donut_making.instance.plates[1].transform.position;
        }
        if (donut.name == "D3") {
            Donut_making.instance.plates[2].GetComponent<platting_food>().plate_occupied = false;
            donut.transform.position = Donut_making.instance.plates[2].transform.position;
        }
        if (donut.name == "D4") {
            Donut_making.instance.plates[3].GetComponent<platting_food>().plate_occupied = false;
            donut.transform.position = Donut_making.instance.plates[3].transform.position;
        }
        donut.SetActive(false);
    }

    //This method is responsible for appearence of Shake in the layout
    public void ShakeAppearence(){
        if (GameManager.Instance.CurrentLevel == 1 && dount_gp_1) 
        { 
            t9.SetActive(false); 
            t10.SetActive(true);
            dount_gp_1 = false;
        }
        // The stove1 entries searched here need ShakeMaking, Image, BoxCollider and DragWork
        // components.
        for (int i = 0; i < ShakeValue; i++){
            if (!stove1[i].GetComponent<ShakeMaking>().ShakePlated){//if Shakes plate is false
                iTween.ShakeRotation(ShakeMachine, iTween.Hash("y", 50f, "time", .1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                Sounds_Coffeeshop.instance.blender.GetComponent<AudioSource>().Play();
                stove1[i].SetActive(true);
                stove1[i].GetComponent<Image>().enabled = true;
                stove1[i].GetComponent<BoxCollider>().enabled = true;
                // Moves to the world position of ShakePositions over 0.5 s; dragging stays off
                // until the delay coroutine runs.
                iTween.MoveTo(stove1[i], iTween.Hash("x", stove1[i].GetComponent<ShakeMaking>().ShakePositions.position.x, "y", stove1[i].GetComponent<ShakeMaking>().ShakePositions.position.y, "z", stove1[i].GetComponent<ShakeMaking>().ShakePositions.position.z, "time", .5f, "easetype", iTween.EaseType.linear));
                stove1[i].GetComponent<ShakeMaking>().ShakePlated = true;
                // Started by name, so the string must match the delay method; i tells it which
                // slot to settle.
                StartCoroutine("delay", i);
                break;
            }
        }
    }
    IEnumerator delay(int i)
    {
        // 0.8 s outlasts the 0.5 s move, so the slot has arrived before its local position is
        // snapped and DragWork is enabled.
        yield return new WaitForSeconds(0.8f);
        // Only tweens on ShakeMachine are stopped; the looping shake started in ShakeAppearence
        // would otherwise keep running.
        iTween.Stop(ShakeMachine);
        Sounds_Coffeeshop.instance.blender.GetComponent<AudioSource>().Stop();
        ShakeMachine.transform.localRotation = Quaternion.Euler(0, 0, 0);
        stove1[i].transform.localPosition = stove1[i].GetComponent<ShakeMaking>().ShakePositions.localPosition;
        stove1[i].GetComponent<DragWork>().enabled = true;
    }
    public void ShakeReset(GameObject Shake, Vector3 Previous){
        Shake.GetComponent<DragWork>().enabled = false;
        // Clearing ShakePlated lets ShakeAppearence pick this slot again; Previous is applied as a
        // local position.
        Shake.GetComponent<ShakeMaking>().ShakePlated = false;
        Shake.transform.localPosition = Previous;
        Shake.SetActive(false);
    }
}
