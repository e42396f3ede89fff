/*
 * A delayed one-shot hint: after Start it waits, shows the Image, plays the "donut" Animator
 * state, then hides the Image again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HandTutorial14 : MonoBehaviour
{
    Vector3 pos;
    // Use this for initialization
    void Start ()
    {
        StartCoroutine(AnimationStates());
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator AnimationStates()
    {
        // Measured in scaled time, so the hint is visible from 9 s to 14 s after Start.
        yield return new WaitForSeconds(9f);
        gameObject.GetComponent<Image>().enabled = true;
        gameObject.GetComponent<Animator>().Play("donut");
        yield return new WaitForSeconds(5f);
        gameObject.GetComponent<Image>().enabled = false;
    }
}
