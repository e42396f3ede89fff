/*
 * Runs a second drink glass through filling and serving: a juicer contact starts the fill, Update
 * raises the timer by JuiceTimer each frame, and at full the glass shows its filled sprite, tweens
 * to glass_position and waits to be dragged. juice_give clears that state and brings the empty
 * glass back to the juicer's positionstore after 2.5 seconds. It has no level 1 tutorial flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class juice_makingPizza_1 : MonoBehaviour
{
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
    public static juice_makingPizza_1 instance;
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

            // The fill rate is per frame: with a JuiceTimer of 0.05 the glass fills in 20 frames,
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
        // DragWork is switched on or off every frame from waiting, so the glass can be dragged
        // only while it is filled and waiting.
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
        waiting = false;
        StartCoroutine("reset");

    }
    IEnumerator reset1()
    {
        yield return new WaitForSeconds(4.5f);

    }
    IEnumerator reset()
    {
        // Until the 2.5 seconds pass, given stays true; then the empty sprite is shown again at
        // the juicer's stored local position.
        yield return new WaitForSeconds(2.5f);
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
