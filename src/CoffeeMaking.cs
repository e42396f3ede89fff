/*
 * Runs one coffee glass through fill, drag and return. Entering a collider tagged CoffeeMachine1
 * or CoffeeMachine2 starts the fill, and Update raises timer by Coffee_work.JuiceTimer each frame.
 * When the timer is full, the glass takes the full sprite, sets waiting and tweens to
 * glass_position. waiting alone turns DragWork on or off each frame. A customer's juice_give
 * clears waiting and, after a second, restores the empty sprite and puts the glass back at the
 * machine's positionstore. Coffee_work reads given and waiting to skip glasses in use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoffeeMaking : MonoBehaviour
{
    public GameObject t8;
    public GameObject t9;
    public bool coffed_donut = true;
    public GameObject particle;
    public Sprite fill_glass;
    public GameObject glass_position;
    public bool fill;
    public Image timer;
    public Sprite original_glass;
    public bool given;
    public bool waiting;
    public GameObject Machine;
    Vector3 Originalposition;

    public static CoffeeMaking instance;

    void OnEnable()
    {
        Originalposition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);

    }

    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        Originalposition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);

    }
    void Update()
    {        
        if(fill==true)
        {
            // A per-frame step: with JuiceTimer at 0.01 the fill takes 100 frames.
            timer.fillAmount = timer.fillAmount +  Coffee_work.instance.JuiceTimer;
            if(timer.fillAmount>=1f)
            {
                fill = false;
                // Zeroing the timer readies it for the next fill.
                timer.fillAmount = 0f;
                particle.SetActive(false);
                this.gameObject.GetComponent<Image>().sprite = fill_glass;
                // Setting waiting enables DragWork below, so only a full glass can be dragged.
                waiting = true;
                iTween.MoveTo(this.gameObject, iTween.Hash("x", glass_position.transform.position.x, "y", glass_position.transform.position.y, "z", glass_position.transform.position.z, "time", 0.5f, "easetype", iTween.EaseType.linear,"oncomplete","addDrag"));
            }

        }
        // DragWork is set from waiting on every frame, so this is the only place that decides
        // whether the glass can be dragged.
        if(waiting==true)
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
    IEnumerator reset()
    {
        yield return new WaitForSeconds(1f);
        this.gameObject.GetComponent<Image>().enabled = true;
        this.gameObject.GetComponent<Image>().sprite = original_glass;
        // The return spot comes from Machine's Coffee_work, not from Originalposition.
        this.gameObject.transform.localPosition = Machine.GetComponent<Coffee_work>().positionstore.localPosition;
        given = false;
    }
    public void OnTriggerEnter(Collider col)
    {
        if(col.transform.CompareTag("CoffeeMachine1"))
        {
            juice_fill();
        }
        if (col.transform.CompareTag("CoffeeMachine2"))
        {
            juice_fill();
        }
    }
}
