/*
 * Drives a pizza in the oven tray through cooking, pickup and burning. While pizza is true, Update
 * plays the cook sound and adds 0.003 to the timer each frame, about 334 frames until it is full.
 * It then shows the cooked sprite, pulses the scale and enables the button. A second timer fill
 * then runs, and if the player has not tapped by the end, the pizza burns. The burnt coroutine
 * sends it off, deducts the wastage amount, saves, updates the coin text, counts the waste, runs
 * levelCheck, and on listed levels fails the level. Tapping calls cookedPizza, which sends the
 * pizza to the first free plate and, through delay, shows that plate and marks it taken.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Pizzamove : MonoBehaviour
{
    public bool OvenTray;
    public Image timer;
    public GameObject[] pizaaOriginal;
    Vector3 pos;
    Vector3 position;
    bool isPass;
    bool isPass_2;
    bool isBack;
    public bool pizza;
    public bool pizzaCooked;
    public GameObject t2;
    public GameObject t3;
    bool pizza_gp = true;
    bool pizza_gp_1 = true;
    // Use this for initialization
    void Start()
    {
        // Local position saved so the tray item can be put back after it is served or burnt.
        position = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
        pos = transform.position;
        if (GameManager.Instance.CurrentLevel == 1 && pizza_gp == true)
        {
            t2.SetActive(true);
            pizza_gp = false;
        }
    }
    // Update is called once per frame

    void Update()
    {
        if (isBack)
        {
        }
        if (pizza)
        {

            Sounds.instance.CookSound.SetActive(true);
            // The step is per frame, so cooking time depends on frame rate.
            timer.fillAmount += 0.003f;
            if (timer.fillAmount >= 1)
            {
                t2.SetActive(false);
                if (GameManager.Instance.CurrentLevel == 1 && pizza_gp_1 == true)
                {
                    t3.SetActive(true);
                    pizza_gp_1 = false;
                }
                // Clearing pizza and setting pizzaCooked hands control to the burn timer below,
                // which starts from zero.
                pizza = false;
                timer.fillAmount = 0;
                gameObject.GetComponent<Image>().sprite = pizzaWork.instance.cooked_food;
                pizzaCooked = true;
                iTween.ScaleTo(gameObject, iTween.Hash("x", 1.6f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                gameObject.GetComponent<Button>().enabled = true;
                gameObject.transform.GetChild(1).gameObject.SetActive(false);
            }

        }
        if (pizzaCooked == true)
        {

            // Burn timer: another 0.003 per frame. cookedPizza clears pizzaCooked, which stops it.
            timer.fillAmount += 0.003f;
            if (timer.fillAmount >= 1)
            {
                pizzaCooked = false;
                timer.fillAmount = 0;
                gameObject.GetComponent<Button>().enabled = false;
                gameObject.GetComponent<Image>().sprite = pizzaWork.instance.burnt_food;
                iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "easetype", iTween.EaseType.linear));
                // Starts burnt by name with 1, so the wastage branch in burnt always runs on this
                // path.
                StartCoroutine("burnt", 1);

            }

        }





    }

    IEnumerator burnt(int val)
    {
        Sounds.instance.CookSound.SetActive(false);
        // Moves the pizza to a fixed world point; the one-second wait lets the move finish before
        // the object is hidden and reset.
        iTween.MoveTo(gameObject, iTween.Hash("x", -401f, "y", -151f, "z", 10f, "time", 1f, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
        gameObject.transform.localPosition = position;
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        // The indicator hidden when cooking ended shows again, as it does in delay.
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
        timer.fillAmount = 0;
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "easetype", iTween.EaseType.linear));

        if (val == 1)
        {
            gameObject.GetComponent<Image>().sprite = pizzaWork.instance.raw_food;
            gameObject.GetComponent<Pizzamove>().OvenTray = false;
            // The wastage cost is taken from saved coins, then saved and shown below.
            SaveData.Instance.Coins -= pizzaWork.instance.wastageDeduction;
            gameObject.transform.localScale = new Vector3(1.226331f, 1.226331f, 0.87595f);
        }
        GSF_SaveLoad.SaveProgress();
        Coins_ManagmentPizza.instance.coins.text = SaveData.Instance.Coins.ToString();
        iTween.Stop(gameObject);
        GameManager.Instance.WasteFood_Count++;
        LevelManagerPizza.instance.levelCheck();
        // On these levels a burnt pizza fails the level at once. On levels 1, 3, 5, 6, 8, 12, 15,
        // 16, 23, 25, 28 and 30 it only counts as waste.
        if (GameManager.Instance.CurrentLevel == 2 || GameManager.Instance.CurrentLevel == 4 || GameManager.Instance.CurrentLevel == 7 || GameManager.Instance.CurrentLevel == 9 || GameManager.Instance.CurrentLevel== 10 || GameManager.Instance.CurrentLevel == 11 || GameManager.Instance.CurrentLevel == 13 || GameManager.Instance.CurrentLevel == 14 || GameManager.Instance.CurrentLevel == 17 || GameManager.Instance.CurrentLevel == 18 || GameManager.Instance.CurrentLevel == 19 || GameManager.Instance.CurrentLevel == 20 || GameManager.Instance.CurrentLevel == 21 || GameManager.Instance.CurrentLevel == 22 || GameManager.Instance.CurrentLevel == 24 || GameManager.Instance.CurrentLevel == 26 || GameManager.Instance.CurrentLevel == 27 || GameManager.Instance.CurrentLevel == 29 || GameManager.Instance.CurrentLevel == 31 || GameManager.Instance.CurrentLevel == 32 || GameManager.Instance.CurrentLevel == 33 || GameManager.Instance.CurrentLevel == 34 || GameManager.Instance.CurrentLevel == 35 || GameManager.Instance.CurrentLevel == 36 || GameManager.Instance.CurrentLevel == 37 || GameManager.Instance.CurrentLevel == 38 || GameManager.Instance.CurrentLevel == 39 || GameManager.Instance.CurrentLevel == 40)
        {
            GameManager.Instance.GameLoose(0);
        }
    }

    public void cookedPizza()
    {
        if (GameManager.Instance.CurrentLevel == 1)
        {
            t3.SetActive(false);
        }
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "easetype", iTween.EaseType.linear));
        // Takes the first plate whose PizzaPlate is false. break limits it to one plate. If every
        // plate is taken, nothing changes and the burn timer keeps running.
        for (int i = 0; i < pizaaOriginal.Length; i++)
        {
            if (pizaaOriginal[i].GetComponent<testPizza>().PizzaPlate == false)
            {
                gameObject.GetComponent<Pizzamove>().OvenTray = false;
                pizzaCooked = false;
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
                iTween.MoveTo(gameObject, iTween.Hash("x", pizaaOriginal[i].transform.position.x, "y", pizaaOriginal[i].transform.position.y, "z", pizaaOriginal[i].transform.position.z, "time", 0.25f, "easetype", iTween.EaseType.linear));

                // Passes the chosen plate's index to delay by name.
                StartCoroutine("delay", i);
                break;
            }
        }
    }

    IEnumerator delay(int val)
    {
        if (GameManager.Instance.CurrentLevel == 1)
        {
            t3.SetActive(false);
        }
        Sounds.instance.CookSound.SetActive(false);
        // The tray item is hidden after 0.15 s, before the 0.25 s move ends, and its tween is
        // stopped.
        yield return new WaitForSeconds(0.15f);
        gameObject.SetActive(false);
        iTween.Stop(gameObject);
        pizaaOriginal[val].SetActive(true);
        gameObject.transform.localPosition = position;
        gameObject.GetComponent<Image>().sprite = pizzaWork.instance.raw_food;
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
        // Marking the plate as taken makes the next cookedPizza pick a different one.
        pizaaOriginal[val].GetComponent<testPizza>().PizzaPlate = true;
        // The button stays off until the next cook finishes.
        gameObject.GetComponent<Button>().enabled = false;
        timer.fillAmount = 0;

    }
}
