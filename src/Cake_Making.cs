/*
 * Moves one cake through the oven and onto a plate. While Cake is set, each frame adds to the
 * shared Cakeworking timer fill. When the fill reaches 1, it frees the oven and sends the cake to
 * the first plate that has no cake, checking only as many plates as there are unlocked trays. If
 * all of those plates are full, the cake springs off as waste, which costs coins and counts toward
 * the level check. Cakeworking.StartBaking_Cake sets the flags that start this cycle.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Cake_Making : MonoBehaviour
{
    public GameObject t6, t7;
    public bool Cake;
    public bool CakeInOven,CakeTray;
    public Transform CakePositions;
    Vector3 position;
    public static Cake_Making instance;
    public GameObject CakeBtn;
    public GameObject[] CakeInPlate;
    int CakePlate;
    bool donut_gp = true,donut_gp_1 = true;
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        // On level 1, t6 is shown at start, and the flag is cleared so this step runs once.
        if (GameManager.Instance.CurrentLevel == 1)
        {
            if (donut_gp)
            {
                t6.SetActive(true);
                donut_gp = false;
            }

        }
        // The plate count is read only at start, so a tray unlocked later is not used until Start
        // runs again.
        CakePlate = UnlockedCakeTray();
        // Keeps the start position so the cake can be returned there after each tween.
        position = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
    }

    // Update is called once per frame
    void Update()
    {
        if (Cake)
        {
            Sounds_Coffeeshop.instance.CookSound.SetActive(true);
            // Progress is counted per frame, not per second: 0.003 per frame takes 334 frames to
            // reach 1, about 5.6 seconds at 60 fps.
            Cakeworking.instance.timer.fillAmount = Cakeworking.instance.timer.fillAmount + 0.003f;
            if (Cakeworking.instance.timer.fillAmount >= 1)
            {
                if (GameManager.Instance.CurrentLevel == 1)
                {
                    if (donut_gp_1)
                    {
                        t6.SetActive(false);
                        t7.SetActive(true);
                        donut_gp_1 = false;
                    }

                }
                Sounds_Coffeeshop.instance.ovenSound.GetComponent<AudioSource>().Play();
                // Clearing Cake first keeps this branch from running again next frame. Resetting
                // the timer, oven sprite, OvenOccupied and the button lets StartBaking_Cake take
                // the next cake.
                Cake = false;
                gameObject.GetComponent<Button>().enabled = true;
                Cakeworking.instance.timer.fillAmount = 0;
                Cakeworking.instance.Oven.GetComponent<Image>().sprite = Cakeworking.instance.EmptynOven;
                Cakeworking.instance.OvenOccupied = false;
                CakeBtn.GetComponent<Button>().interactable = true;
                CakePlatting();
            }
        }
    }

    /// <summary>
    /// Tray 0 always counts as unlocked, because count starts at 1 and the loop skips index 0. For
    /// example, with three trays where only index 2 is unlocked, the result is 2. CakeInPlate needs
    /// at least that many entries.
    /// </summary>
    public int UnlockedCakeTray()
    {
        int count = 1;
        for (int i = 1; i < SaveData.Instance.Caketray.Count; i++)
        {
            if (SaveData.Instance.Caketray[i].Unlocked)
            {
                count++;
            }
        }

        return count;
    }
    

    /// <summary>
    /// Scans plates in order and tweens the cake to the first one without CakePlated over 0.25 s.
    /// The return skips the burnt branch, so only one plate is chosen.
    /// </summary>
    public void CakePlatting()
    {
        for (int i = 0; i < CakePlate; i++)
        {
            if (!CakeInPlate[i].GetComponent<CakePlatting>().CakePlated)
            {
                CakeInOven = false;
                Debug.Log("in func");
                iTween.MoveTo(gameObject, iTween.Hash("x", CakeInPlate[i].transform.position.x, "y", CakeInPlate[i].transform.position.y, "z", CakeInPlate[i].transform.position.z, "time", 0.25f, "easetype", iTween.EaseType.linear));
                StartCoroutine("delay", i);
                return;
            }
        }
        StartCoroutine("burnt");
    }
    /// <summary>
    /// Waits 0.3 s so the 0.25 s tween finishes first. It then shows the plated cake, enables
    /// dragging, marks the plate taken, and hides this oven cake back at its start position so it
    /// can be reused.
    /// </summary>
    IEnumerator delay(int i)
    {
        Sounds_Coffeeshop.instance.CookSound.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        Debug.Log("coroutine");
        CakeInPlate[i].SetActive(true);
        CakeInPlate[i].GetComponent<DragWork>().enabled = true;
        CakeInPlate[i].GetComponent<CakePlatting>().CakePlated = true;
        transform.localPosition = position;
        gameObject.SetActive(false);
        iTween.Stop(gameObject);
    }
    /// <summary>
    /// With no free plate, the cake springs to a fixed point over 1 s and is then hidden and reset.
    /// Coins drop by wastageDeduction minus 2 (a deduction of 5 takes 3), are saved and displayed,
    /// and the waste count rises before levelCheck runs.
    /// </summary>
    IEnumerator burnt()
    {
        Debug.Log("burn");
        Sounds_Coffeeshop.instance.CookSound.SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash("x", -401f, "y", -151f, "z", 10f, "time", 1f, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(1);
        gameObject.SetActive(false);
        transform.localPosition = position;
        Cake = false;
        CakeInOven = false;
        SaveData.Instance.Coins = SaveData.Instance.Coins - (WorkButton.instance.wastageDeduction - 2);
        GSF_SaveLoad.SaveProgress();
        Coins_ManagmentCoffe.instance.coins.text = SaveData.Instance.Coins.ToString();
        iTween.Stop(gameObject);
        GameManager.Instance.WasteFood_Donut = GameManager.Instance.WasteFood_Donut + 1;
        CakeBtn.GetComponent<Button>().enabled = true;
        LevelManager_Coffee.instance.levelCheck();
        CakeBtn.GetComponent<Button>().interactable = true;
    }
}
