/*
 * Holds a PizzaRecipie reference for a customer object.
 */
using UnityEngine;

public class _CustomerPizzaHandler : MonoBehaviour {
    public PizzaRecipie _pizzaRecipie;
}
