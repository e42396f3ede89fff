/*
 * Shows a tutorial hand 0.2 seconds after Start by enabling its Image and playing the Animator
 * state cake, once per object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HandTutorial10 : MonoBehaviour
{
    Vector3 pos;

    void Start()
    {
        StartCoroutine(AnimationStates());
    }

    void Update()
    {

    }

    IEnumerator AnimationStates()
    {
        yield return new WaitForSeconds(0.2f);
        gameObject.GetComponent<Image>().enabled = true;
        gameObject.GetComponent<Animator>().Play("cake");
    }
}
