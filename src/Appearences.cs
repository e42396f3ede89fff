/*
 * Shows a level-dependent set of the three customer objects when the scene starts, by reading
 * GameManager.Instance.CurrentLevel. On a fixed list of levels it also starts a timer that turns
 * on the pop object after 120 seconds. The level checks run one after another, and their ranges do
 * not overlap, so at most one customer branch runs for any level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Appearences : MonoBehaviour
{

    [Header("Customers")]
    public GameObject c1;
    public GameObject c2;
    public GameObject c3;
   
    [Header("Tutorial")]
    public GameObject Tut;
    public GameObject pop;
    void Start()
    {
        // Levels 9, 13, 19, 23, 27, 31 and 36 start the delayed pop-up. Every other level never
        // starts it.
        if (GameManager.Instance.CurrentLevel == 9 || GameManager.Instance.CurrentLevel == 13 ||
           GameManager.Instance.CurrentLevel == 19 || GameManager.Instance.CurrentLevel == 23 ||
           GameManager.Instance.CurrentLevel == 27 || GameManager.Instance.CurrentLevel == 31 ||
           GameManager.Instance.CurrentLevel == 36)
        {
            StartCoroutine(wait());
        }

        // Level 1 only switches c3 on. c1 and c2 keep whatever active state the scene gave them.
        if (GameManager.Instance.CurrentLevel == 1)
        {
            c3.SetActive(true);
        }

        if (GameManager.Instance.CurrentLevel == 2)
        {
            c1.SetActive(true);
            c2.SetActive(true);
            c3.SetActive(false);
        }

        // Covers 3–14, 16–18 and 20–27, so level 16 shows all three customers. Levels below 1 or
        // above 40 match no branch and keep the scene's state.
        if (GameManager.Instance.CurrentLevel >= 3 && GameManager.Instance.CurrentLevel <= 14
            || (GameManager.Instance.CurrentLevel >= 16 && GameManager.Instance.CurrentLevel <= 18)
            || (GameManager.Instance.CurrentLevel >= 20 && GameManager.Instance.CurrentLevel <= 27)
            )
        {
            c1.SetActive(true);
            c2.SetActive(true);
            c3.SetActive(true);
        }

        if (GameManager.Instance.CurrentLevel == 15 || GameManager.Instance.CurrentLevel == 19 ||
            (GameManager.Instance.CurrentLevel >= 28 && GameManager.Instance.CurrentLevel <= 39))
        {
            c1.SetActive(false);
            c2.SetActive(true);
            c3.SetActive(true);
        }

        if (GameManager.Instance.CurrentLevel == 40)
        {
            c1.SetActive(false);
            c2.SetActive(false);
            c3.SetActive(true);
        }
    }

    /// <summary>
    /// Waits 120 seconds of scaled game time, then activates pop. Nothing in the shown code cancels
    /// it.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(120);
        pop.SetActive(true);
    }
}
