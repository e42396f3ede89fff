/*
 * Serializable record of one cake tray's name, coin and gem prices, buy button and unlock flag.
 */
using UnityEngine.UI;
using UnityEngine;


[System.Serializable]


public class CakeTray
{
     public string Name;
     public int Coin_Price;
     public Button buyBtn;
     public bool Unlocked;
     public int Gems_Price;

     [HideInInspector]  public bool isCakeTary;


}
