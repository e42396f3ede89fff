/*
 * Shows Panel_Basics at Start, but only when GameManager's CurrentLevel is 1.
 */
using UnityEngine;

public class Basics : MonoBehaviour
{
    public GameObject Panel_Basics;
    void Start()
    {
      if(GameManager.Instance.CurrentLevel == 1)
      {
        Panel_Basics.SetActive(true);
      }

    }
    void Update()
    {

    }
}
