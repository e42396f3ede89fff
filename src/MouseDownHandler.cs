/*
 * Each Zoom call alternates the Animator between its ScaleUp and ScaleDown states, starting with
 * ScaleUp.
 */
using UnityEngine;

public class MouseDownHandler : MonoBehaviour {
    bool zoomin = true;

    public void Zoom()
    {
        if (zoomin)
        {
            ScaleUp();
            zoomin = false;
        }
        else
        {
            ScaleDown();
            zoomin = true;
        }
    }

    void ScaleUp()
    {
       gameObject.GetComponent<Animator>().Play("ScaleUp");
    }
   void ScaleDown()
    {
       gameObject.GetComponent<Animator>().Play("ScaleDown");
    }
}
