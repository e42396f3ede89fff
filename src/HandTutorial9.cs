/*
 * Shows the Image and plays the "ItemDrag" Animator state from 16 s to 21 s after Start, then
 * hides the Image again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HandTutorial9 : MonoBehaviour
{
    Vector3 pos;
    // Use this for initialization
    void Start ()
    {
        StartCoroutine(AnimationStates());
    }
	
	// Update is called once per frame
	void Update ()
	{
		
	}
    
    IEnumerator AnimationStates()
    {
        // The wait counts scaled time, so with a timeScale of 0 the hint never shows.
        yield return new WaitForSeconds(16f);
        gameObject.GetComponent<Image>().enabled = true;
        gameObject.GetComponent<Animator>().Play("ItemDrag");
        yield return new WaitForSeconds(5f);
        gameObject.GetComponent<Image>().enabled = false;
    }
}
