/*
 * Runs the cook, serve and burn cycle of one stove item (sausage, kabab or chicken) and resets
 * fries and chicken slots. Each frame while a raw flag is set, the timer fill grows by
 * CookingTime; at full it shows the cooked sprite, pulses the item, enables its Button and sets
 * the cooked flag, which starts a second fill toward burning. Tapping a cooked sausage or kabab
 * calls cooked or cooked_kababs, which move it onto the first bunned plate missing that filling
 * and run delay to return it to raw state at its start position. If the burn fill finishes first,
 * burnt takes it away, charges wastage coins, saves progress and checks the level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class cooked_work : MonoBehaviour
{
    public Text t;
    public GameObject coke_drag;
    public GameObject t8, t9;
    [Header("Burger")]
    public GameObject t3, t4;
    public GameObject t6, t7;
    public bool sausage, cookedsausage;
    public bool kabab, kababsausage;
    public bool chicken, cookedchicken;
    public Image timer;
    /// <summary>
    /// Set in Start only if still null, so the first component to start becomes the shared one;
    /// every other copy still runs its own Update.
    /// </summary>
    public static cooked_work instance;
    public Sprite patty_burger, sandwich;
    /// <summary>
    /// Local start position, captured before any tween moves the item and restored by burnt and
    /// delay.
    /// </summary>
    Vector3 position;
    /// <summary>
    /// Cleared when the item leaves its slot: sausageTray and KababTray in burnt and delay,
    /// ChickenTray in burnt and ResetChicken, FriesTray in ResetFries.
    /// </summary>
    public bool FriesTray, ChickenTray, KababTray, sausageTray;
    float CookingTime;

    /// <summary>
    /// Makes the level-1 swap of t3 and t4 in cooked run only once per component.
    /// </summary>
    private bool burger = true;
    public bool chips_burger = true;
    public bool chips_pizza = true;

    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        position = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
        // Fill step per frame. Image.fillAmount is kept within 0 to 1, so each stage ends after
        // about 334 steps (334 × 0.003 ≈ 1.002), roughly 5.6 s at 60 fps; the real time depends on
        // frame rate.
        CookingTime = 0.003f;
    }

    // Update is called once per frame
    void Update()
    {
        if (sausage)
        {
            Sounds.instance.CookSound.SetActive(true);
            timer.fillAmount += CookingTime;
            if (timer.fillAmount >= 1)
            {
                sausage = false;
                timer.fillAmount = 0;
                // Index 0 is the sausage in cooked_food, burnt_food and raw_food alike; the kabab
                // uses 1 and the chicken 2.
                gameObject.GetComponent<Image>().sprite = DemoButton.instance.cooked_food[0];
                cookedsausage = true;
                // A looping pulse to 1.6 on x over 0.5 s, paired with the enabled Button, marks
                // the item as ready to serve.
                iTween.ScaleTo(gameObject, iTween.Hash("x", 1.6f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                gameObject.GetComponent<Button>().enabled = true;
                // Child 1 stays hidden until burnt or delay turns it back on.
                gameObject.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
        // This check follows the raw block in the same Update, so the burn countdown takes its
        // first step in the frame cooking ends.
        if (cookedsausage)
        {
            timer.fillAmount += CookingTime;
            if (timer.fillAmount >= 1)
            {
                cookedsausage = false;
                timer.fillAmount = 0;
                gameObject.GetComponent<Button>().enabled = false;
                gameObject.GetComponent<Image>().sprite = DemoButton.instance.burnt_food[0];
                iTween.ScaleTo(gameObject, iTween.Hash("x", 1.45f, "easetype", iTween.EaseType.linear));
                // The argument selects the sausage branch in burnt; the kabab passes 2 and the
                // chicken 3.
                StartCoroutine("burnt", 1);
            }
        }
        if (kabab)
        {
            Sounds.instance.CookSound.SetActive(true);
            timer.fillAmount += CookingTime;
            if (timer.fillAmount >= 1)
            {
                kabab = false;
                timer.fillAmount = 0;
                gameObject.GetComponent<Image>().sprite = DemoButton.instance.cooked_food[1];
                kababsausage = true;
                iTween.ScaleTo(gameObject, iTween.Hash("x", 1.6f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                gameObject.GetComponent<Button>().enabled = true;
                gameObject.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
        if (kababsausage)
        {
            timer.fillAmount += CookingTime;
            if (timer.fillAmount >= 1)
            {
                kababsausage = false;
                timer.fillAmount = 0;
                gameObject.GetComponent<Button>().enabled = false;
                iTween.ScaleTo(gameObject, iTween.Hash("x", 1.4f, "easetype", iTween.EaseType.linear));
                gameObject.GetComponent<Image>().sprite = DemoButton.instance.burnt_food[1];
                StartCoroutine("burnt", 2);
            }
        }
        // Unlike the other two, cooked chicken is made draggable through DragWork; the burn stage
        // and ResetChicken turn that off again.
        if (chicken)
        {
            Sounds.instance.CookSound.SetActive(true);
            timer.fillAmount += CookingTime;
            if (timer.fillAmount >= 1)
            {
                chicken = false;
                timer.fillAmount = 0;
                gameObject.GetComponent<Image>().sprite = DemoButton.instance.cooked_food[2];
                cookedchicken = true;
                gameObject.GetComponent<Button>().enabled = true;
                iTween.ScaleTo(gameObject, iTween.Hash("x", 1.3f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                gameObject.GetComponent<DragWork>().enabled = true;
                gameObject.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
        if (cookedchicken)
        {
            timer.fillAmount += CookingTime;
            if (timer.fillAmount >= 1)
            {
                cookedchicken = false;
                timer.fillAmount = 0;
                gameObject.GetComponent<Button>().enabled = false;
                iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "easetype", iTween.EaseType.linear));
                gameObject.GetComponent<DragWork>().enabled = false;
                gameObject.GetComponent<Image>().sprite = DemoButton.instance.burnt_food[2];
                StartCoroutine("burnt", 3);
            }
        }
    }

    /// <summary>
    /// On a match, only the first sandwich with a plated bun and no sausage is served, because of
    /// the break. With no match the item stays, cookedsausage stays set, and the burn countdown
    /// keeps running.
    /// </summary>
    public void cooked()
    {
        if (GameManager.Instance.CurrentLevel == 1 && burger)
        {
            t3.SetActive(false);
            t4.SetActive(true);
            burger = false;
        }

        // Applied before the search, so the scale changes even when no sandwich matches.
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.45f, "easetype", iTween.EaseType.linear));
        for (int i = 0; i < sandwich_making.instance.sandwiches.Length; i++)
        {
            if (sandwich_making.instance.sandwiches[i].GetComponent<sandwich_platting>().sandwich_bunPlated)
            {
                if (!sandwich_making.instance.sandwiches[i].GetComponent<sandwich_platting>().sausage_Plated)
                {
                    // Clearing this stops the burn countdown in Update before the item moves away,
                    // and turning the button off stops a second tap from plating it again.
                    cookedsausage = false;
                    gameObject.GetComponent<Button>().enabled = false;
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    sandwich_making.instance.sandwiches[i].GetComponent<sandwich_platting>().sausage_Plated = true;
                    // The 0.25 s move is timed with wait, which swaps the sandwich sprite at 0.2
                    // s, and with delay, which hides and resets this item at 0.5 s.
                    iTween.MoveTo(gameObject, iTween.Hash("x", sandwich_making.instance.sandwiches[i].transform.position.x, "y", sandwich_making.instance.sandwiches[i].transform.position.y, "z", sandwich_making.instance.sandwiches[i].transform.position.z, "time", 0.25f, "easetype", iTween.EaseType.linear));
                    GameManager.Instance.count_sausageInPlate += 1;
                    StartCoroutine("wait",i);
                    GameManager.Instance.SandwichTagNumber = 0;
                    sandwich_making.instance.sandwiches[i].GetComponent<DragWork>().enabled = true;
                    StartCoroutine("delay", 1);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same serving steps as cooked, checked against burger plates and kabab_Plated, with no
    /// level-1 swap.
    /// </summary>
    public void cooked_kababs()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.4f, "easetype", iTween.EaseType.linear));
        for (int i = 0; i < burger_making.instance.burgers.Length; i++)
        {
            if (burger_making.instance.burgers[i].GetComponent<burger_platting>().burger_bunPlated)
            {
                if (!burger_making.instance.burgers[i].GetComponent<burger_platting>().kabab_Plated)
                {
                    // Stops the kabab burn countdown in Update before the item moves away.
                    kababsausage = false;
                    gameObject.GetComponent<Button>().enabled = false;
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    burger_making.instance.burgers[i].GetComponent<burger_platting>().kabab_Plated = true;
                    iTween.MoveTo(gameObject, iTween.Hash("x", burger_making.instance.burgers[i].transform.position.x, "y", burger_making.instance.burgers[i].transform.position.y, "z", burger_making.instance.burgers[i].transform.position.z, "time", 0.25f, "easetype", iTween.EaseType.linear));
                    StartCoroutine("wait_kabab", i);
                    GameManager.Instance.BurgerTagNumber = 0;
                    GameManager.Instance.count_kababInPlate += 1;
                    burger_making.instance.burgers[i].GetComponent<DragWork>().enabled = true;
                    // Mode 2 of delay resets the kabab slot.
                    StartCoroutine("delay", 2);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Puts the filled sandwich sprite on plate i shortly before the sausage arrives there.
    /// </summary>
    IEnumerator wait(int i)
    {
        yield return new WaitForSeconds(0.2f);
        sandwich_making.instance.sandwiches[i].GetComponent<Image>().sprite = sandwich;
    }

    IEnumerator wait_kabab(int i)
    {
        yield return new WaitForSeconds(0.2f);
        burger_making.instance.burgers[i].GetComponent<Image>().sprite = patty_burger;
    }

    /// <summary>
    /// val picks the item: 1 sausage, 2 kabab, 3 chicken. The item springs to a fixed point for 1
    /// s, then it is hidden, put back at its start position and reset to raw.
    /// </summary>
    IEnumerator burnt(int val)
    {
        Sounds.instance.CookSound.SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash("x", -401f, "y", -151f, "z", 10f, "time", 1f, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(1f);
        // Deactivating the object stops its coroutines only at their next yield; none follows
        // here, so the rest of this method still runs in this frame.
        gameObject.SetActive(false);
        gameObject.transform.localPosition = position;
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        // The raw overlay hidden when cooking ended shows again, as it does in delay.
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
        if (val == 1)
        {
            GameManager.Instance.count_stove1 -= 1;
            gameObject.GetComponent<Image>().sprite = DemoButton.instance.raw_food[0];
            gameObject.GetComponent<cooked_work>().sausageTray = false;
            // The charge falls by one per item kind: with a wastageDeduction of 5, a burnt sausage
            // costs 5 coins, a kabab 4 and a chicken 3.
            SaveData.Instance.Coins = SaveData.Instance.Coins - DemoButton.instance.wastageDeduction;
        }
        else if (val == 2)
        {
            gameObject.GetComponent<Image>().sprite = DemoButton.instance.raw_food[1];
            GameManager.Instance.count_stove2 -= 1;
            gameObject.GetComponent<cooked_work>().KababTray = false;
            SaveData.Instance.Coins = SaveData.Instance.Coins - (DemoButton.instance.wastageDeduction-1);
        }
        else if (val == 3)
        {
            GameManager.Instance.count_stove3 -= 1;
            gameObject.GetComponent<Image>().sprite = DemoButton.instance.raw_food[2];
            gameObject.GetComponent<cooked_work>().ChickenTray = false;
            // Only the chicken shows child 0 again here, as ResetChicken does.
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            SaveData.Instance.Coins = SaveData.Instance.Coins - (DemoButton.instance.wastageDeduction-2);
        }
        // Saved after the coin change so the deduction is stored before the coin label and level
        // check update.
        GSF_SaveLoad.SaveProgress();
        Coins_Managment.instance.coins.text = SaveData.Instance.Coins.ToString();
        // Ends the pulse and any other tween still running on the item.
        iTween.Stop(gameObject);
        GameManager.Instance.WasteFood_Count += 1;
        LevelManager.instance.levelCheck();
    }

    /// <summary>
    /// val picks the slot: 1 sausage, 2 kabab, 3 chicken, 4 fries tray. After 0.5 s the item is
    /// hidden, its tweens stopped and its position restored, and the matching stove or tray count
    /// drops by one. Modes 3 and 4 leave their tray flags to ResetChicken and ResetFries.
    /// </summary>
    IEnumerator delay(int val)
    {
        Sounds.instance.CookSound.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
        iTween.Stop(gameObject);
        gameObject.transform.localPosition = position;
        if (val == 1)
        {
            gameObject.GetComponent<Image>().sprite = DemoButton.instance.raw_food[0];
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            GameManager.Instance.count_stove1 -= 1;
            gameObject.GetComponent<cooked_work>().sausageTray = false;
            gameObject.GetComponent<Button>().enabled = false;
        }
        if (val == 2)
        {
            gameObject.GetComponent<Image>().sprite = DemoButton.instance.raw_food[1];
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            GameManager.Instance.count_stove2 -= 1;
            gameObject.GetComponent<cooked_work>().KababTray = false;
            gameObject.GetComponent<Button>().enabled = false;
        }
        if (val == 3)
        {
            // Modes 3 and 4 turn the collider and the Image back on; nothing in this component
            // turns them off.
            gameObject.GetComponent<BoxCollider>().enabled = true;
            gameObject.GetComponent<Image>().sprite = DemoButton.instance.raw_food[2];
            gameObject.GetComponent<Image>().enabled = true;
            GameManager.Instance.count_stove3 -= 1;
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
        }
        if (val == 4)
        {
            gameObject.GetComponent<Image>().enabled = true;
            gameObject.GetComponent<BoxCollider>().enabled = true;
            GameManager.Instance.count_tray -= 1;
        }

    }

    /// <summary>
    /// The flag is cleared on col, but delay resets this object; the two agree only when col is
    /// this item.
    /// </summary>
    public void ResetFries(GameObject col)
    {
        col.GetComponent<cooked_work>().FriesTray = false;
        StartCoroutine("delay", 4);
    }

    /// <summary>
    /// Clearing both chicken flags stops Update from resuming the cook or burn countdown on col;
    /// the reset itself runs through delay on this object.
    /// </summary>
    public void ResetChicken(GameObject col)
    {
        col.GetComponent<DragWork>().enabled = false;
        col.GetComponent<Button>().enabled = false;
        col.GetComponent<cooked_work>().ChickenTray = false;
        col.GetComponent<cooked_work>().chicken = false;
        col.GetComponent<cooked_work>().cookedchicken = false; 
        col.transform.GetChild(0).gameObject.SetActive(true);
        StartCoroutine("delay", 3);
    }
}
