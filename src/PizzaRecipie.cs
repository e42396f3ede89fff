/// <summary>
/// The toppings a customer's pizza must carry, in any order.
/// </summary>
[System.Serializable]
public class PizzaRecipie
{
    public Topping[] toppings;
}
