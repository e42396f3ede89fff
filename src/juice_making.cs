/*
 * Runs one juice glass. When it enters a trigger tagged "juicer", particles start and the fill
 * timer grows each frame by juicer_work.JuiceTimer. A full glass gets the filled sprite, becomes
 * waiting, and moves over 0.5 seconds to glass_position. While waiting, DragWork stays enabled so
 * the glass can be dragged to a customer. customer_manage calls juice_give on delivery, and 8.5
 * seconds later the glass is restored at the juicer's stored position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class juice_making : MonoBehaviour
{
    public GameObject t7;
    public GameObject t8;
    public GameObject particle;
    public Sprite fill_glass;
    public GameObject glass_position;
    public bool fill;
    public Image timer;
    public Sprite original_glass;
    public bool given;
    public bool waiting;
    /// <summary>
    /// Level-1 tutorial flag; customer_manage clears it on the first coke delivery.
    /// </summary>
    public bool burger_coke = true;
    private Vector3 Originalposition;
    public static juice_making instance;

    private void OnEnable()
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
        if (GameManager.Instance.CurrentLevel == 1)
        {

            StartCoroutine(wait());
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (fill == true)
        {
            // The step is added every frame, so fill time depends on frame rate. For example, a
            // JuiceTimer of 0.01 fills the glass in 100 frames.
            timer.fillAmount = timer.fillAmount + juicer_work.instance.JuiceTimer;

            if (timer.fillAmount >= 1)
            {
                fill = false;
                timer.fillAmount = 0;
                particle.SetActive(false);
                this.gameObject.GetComponent<Image>().sprite = fill_glass;
                waiting = true;
                iTween.MoveTo(this.gameObject, iTween.Hash("x", glass_position.transform.position.x, "y", glass_position.transform.position.y, "z", glass_position.transform.position.z, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "addDrag"));
            }
        }

        // DragWork is set from waiting on every frame, so enabling it anywhere else lasts at most
        // one frame.
        if (waiting == true)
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
        // Clearing waiting turns DragWork off on the next Update. Setting given makes juicer_work
        // skip this glass until reset finishes.
        fill = false;
        given = true;
        waiting = false;
        StartCoroutine("reset");
    }

    IEnumerator reset()
    {
        yield return new WaitForSeconds(8.5f);
        this.gameObject.GetComponent<Image>().enabled = true;
        this.gameObject.GetComponent<Image>().sprite = original_glass;
        // The glass returns to juicer_work's positionstore, not to the position it stored itself.
        this.gameObject.transform.localPosition = juicer_work.instance.positionstore.localPosition;
        given = false;
    }
    public void OnTriggerEnter(Collider col)
    {
        if (col.transform.CompareTag("juicer"))
        {
            juice_fill();
        }
    }

    /// <summary>
    /// Level 1 only: after 0.15 seconds the glass ignores UI raycasts for 18 seconds, so it cannot
    /// be touched during that stretch.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(.15f);
        this.gameObject.GetComponent<Image>().raycastTarget = false;
        yield return new WaitForSeconds(18);
        this.gameObject.GetComponent<Image>().raycastTarget = true;
    }
}
