/*
 * Serializable record of one coffee-shop upgrade's name, coin and gem prices, buy button and
 * unlock flag.
 */
using UnityEngine.UI;
using UnityEngine;

[System.Serializable]
public class UpGradeCoffeeShop 
{
     public string Name;
     public int Coin_Price;
     public int Gems_Price;
     public Button buyBtn;
     public bool Unlocked;

     [HideInInspector] public bool isCoffeeUpgrade;

}
