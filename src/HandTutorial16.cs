/*
 * After Start, shows the Image and plays the "donut" Animator state from 21 s to 26 s, then hides
 * the Image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HandTutorial16 : MonoBehaviour
{
    Vector3 pos;
    // Use this for initialization
    void Start ()
    {
        StartCoroutine(AnimationStates());
    }

	// Update is called once per frame
	void Update()
	{

	}

	IEnumerator AnimationStates()
	{
		yield return new WaitForSeconds(21f);
        gameObject.GetComponent<Image>().enabled = true;
        gameObject.GetComponent<Animator>().Play("donut");
        yield return new WaitForSeconds(5f);
        // Deactivating the GameObject during the 5 s wait stops the coroutine, which leaves the
        // Image enabled.
        gameObject.GetComponent<Image>().enabled = false;
    }
}
