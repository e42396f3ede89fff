/*
 * Carries an inspector-set array of PizzaRecipie values and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
public class CustomerPizza : MonoBehaviour
{
   public PizzaRecipie[] _pizzaRecipie;
}
