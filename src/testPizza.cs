/*
 * Holds one flag, PizzaPlate, which a customer clears on pizza delivery.
 */
using UnityEngine;
using UnityEngine.UI;

public class testPizza : MonoBehaviour
{
    public bool PizzaPlate;
}
