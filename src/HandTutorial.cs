/*
 * Shows a tutorial hand 1.5 seconds after Start by enabling its Image and playing the Animator
 * state IdleHand.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HandTutorial : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(AnimationStates());
    }

    void Update()
    {

    }

    IEnumerator AnimationStates()
    {
        yield return new WaitForSeconds(1.5f);
        gameObject.GetComponent<Image>().enabled = true;
        gameObject.GetComponent<Animator>().Play("IdleHand");
    }
}
