/*
 * Sets up the juicer. At start it decides how many glasses are in play, then makes one timed pass
 * that moves each idle glass to positionstore and enables this object's collider. JuiceTimer is
 * the per-frame fill step read by each juice_making.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class juicer_work : MonoBehaviour
{
    public GameObject[] glasses;
    int glassCount;
    public Transform positionstore;
    public float JuiceTimer;

    public static juicer_work instance;

    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }

        glassCount = GlassUnlocked();
        StartCoroutine("glass_working");
    }

    /// <summary>
    /// Must run once only, because it adds to the glassCount field. The loop checks
    /// SaveData.Instance.Grade[0].Unlocked on every pass, so either all glasses after the first are
    /// activated or none are. Example: with 3 glasses and the grade unlocked, glassCount becomes 2
    /// and the method returns 3. Locked, it returns 1.
    /// </summary>
    public int GlassUnlocked()
    {

        for (int i = 1; i < glasses.Length; i++)
        {
            if (SaveData.Instance.Grade[0].Unlocked)
            {
                glasses[i].SetActive(true);
                glassCount++;
            }
        }

        return glassCount + 1;
    }
    private void FixedUpdate()
    {

    }


    /// <summary>
    /// Runs one pass, not a loop, waiting 2 seconds before each glass. A glass that is given or
    /// waiting is skipped. A moved glass adds one more second, so three idle glasses are placed at
    /// about 2, 5 and 8 seconds.
    /// </summary>
    IEnumerator glass_working()
    {
        for (int i = 0; i < glassCount; i++)
        {
            yield return new WaitForSeconds(2);

            if (!glasses[i].GetComponent<juice_making>().given && !glasses[i].GetComponent<juice_making>().waiting)
            {
                glasses[i].transform.localPosition = this.positionstore.transform.localPosition;
                this.gameObject.GetComponent<BoxCollider>().enabled = true;
                yield return new WaitForSeconds(1);
            }

        }
    }
}
