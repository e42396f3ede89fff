/// <summary>
/// The kind of a pizza topping piece, one value per piece Pizza accepts.
/// </summary>
public enum Topping
{
    cheese,
    salami,
    tomato,
    nugget,
    mushroom,
    olive
}
