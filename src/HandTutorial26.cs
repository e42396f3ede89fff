using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HandTutorial26 : MonoBehaviour
{
    Vector3 pos;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(AnimationStates());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator AnimationStates()
    {
        // Waits 0.2 seconds after Start, then shows the hand and plays its clip; nothing hides the
        // Image again, so it stays visible.
        yield return new WaitForSeconds(.2f);
        gameObject.GetComponent<Image>().enabled = true;
        gameObject.GetComponent<Animator>().Play("shakeD");
    }
}
