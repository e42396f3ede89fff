/*
 * Runs one drink glass through filling and serving. Touching a juicer trigger starts the fill, and
 * Update raises the timer by juicer_workPizza's JuiceTimer each frame. At full, the glass shows
 * its filled sprite and tweens to glass_position to wait, and it can be dragged only while
 * waiting. A coke delivery calls juice_give, which clears that state and, 8.5 seconds later,
 * brings the empty glass back to the juicer's positionstore.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class juice_makingPizza : MonoBehaviour {
    /// <summary>
    /// Level 1 tutorial flag; the customer hides t9 and clears this flag on the first coke
    /// delivery.
    /// </summary>
    public bool pizza_coke = true;

    public GameObject t9;
    public GameObject particle;
    public Sprite fill_glass;
    public GameObject glass_position;
    public bool fill;
    public Image timer;
    public Sprite original_glass;
    public bool given;
    public bool waiting;
    bool Pass;
    Vector3 Originalposition;
    public static juice_makingPizza instance;
    void OnEnable()
    {
        Originalposition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
    }
    void Start()
    {
        
        if (instance == null)
        {
            instance = this;
        }
        Originalposition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
    }
    void Update()
    {

        if (fill)
        {

            // The fill rate is per frame: with a JuiceTimer of 0.02 the glass fills in 50 frames,
            // and with 0 it never fills.
            timer.fillAmount = timer.fillAmount + juicer_workPizza.instance.JuiceTimer;

            if (timer.fillAmount >= 1)
            {
                fill = false;
                timer.fillAmount = 0;
                particle.SetActive(false);
                this.gameObject.GetComponent<Image>().sprite = fill_glass;
                waiting = true;
                iTween.MoveTo(this.gameObject, iTween.Hash("x", glass_position.transform.position.x, "y", glass_position.transform.position.y, "z", glass_position.transform.position.z, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "addDrag"));

            }
        }
        // DragWork is switched on or off every frame from waiting, so dragging is possible only
        // while a filled glass waits to be served.
        if (waiting)
        {
            this.gameObject.GetComponent<DragWork>().enabled = true;
        }
        else
        {
            this.gameObject.GetComponent<DragWork>().enabled = false;
        }
    }
    public void addDrag()
    {
    }
    public void juice_fill()
    {
        particle.SetActive(true);
        fill = true;
    }
    public void juice_give()
    {
        fill = false;
        given = true;
        // Clearing waiting turns dragging off on the next Update.
        waiting = false;
        StartCoroutine("reset");

    }
    IEnumerator reset1()
    {
        yield return new WaitForSeconds(4.5f);

    }
    IEnumerator reset()
    {
        yield return new WaitForSeconds(8.5f);
        // For 8.5 seconds the image stays off, as the customer disabled it, and given stays true;
        // then the empty glass reappears at the juicer's stored local position.
        gameObject.GetComponent<Image>().enabled = true;
        gameObject.GetComponent<Image>().sprite = original_glass;
        gameObject.transform.localPosition = juicer_workPizza.instance.positionstore.localPosition;
        given = false;

    }


    public void OnTriggerEnter(Collider col)
    {
        if (col.transform.CompareTag("juicer"))
        {
            juice_fill();
        }


    }
}
