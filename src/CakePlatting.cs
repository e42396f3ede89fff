/*
 * Marks one plate slot a baked cake can land in, with flags for a plated cake and its two
 * toppings, and passes resets to Cakeworking.
 */
using UnityEngine;
using UnityEngine.UI;

public class CakePlatting : MonoBehaviour
{
    public GameObject t7, t8;

    public bool CakePlated,CreamTopping,CherryTopping;
    public static CakePlatting instance;
    Vector3 position;

    public bool donut_cake = true;
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        position = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Uses the shared Cakeworking instance, which clears this plate's flags, tag and topping
    /// children and then hides it.
    /// </summary>
    public void TestReset(GameObject obj)
    {
        Cakeworking.instance.CakeReset(obj);
    }
}
