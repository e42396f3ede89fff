/*
 * Holds the Topping data that Pizza adds when this topping lands.
 */
using UnityEngine;

public class ToppingType : MonoBehaviour {
    public Topping toppingData;
}
