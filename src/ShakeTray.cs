/*
 * Serializable record of one shake tray's name, coin and gem prices, buy button and unlock flag.
 */
using UnityEngine.UI;
using UnityEngine;


[System.Serializable]

public class ShakeTray
{
     public string Name;
     public int Coin_Price;
     public Button buyBtn;
     public bool Unlocked;
     public int Gems_Price;

     [HideInInspector] public bool isShake;



     
}
