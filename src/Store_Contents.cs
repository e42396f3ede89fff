/*
 * Serializable store entries edited in the inspector. Each pairs display and pricing data with an
 * optional scene buy Button and an Unlocked flag. Grills nest three deep (stove, type, grill), and
 * the shop scripts address them by those three indices. Fields marked HideInInspector are set only
 * from code or saved data, not by designers.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Grill
{
    public string Name;
    public int Coin_Price;
    public float Cooking_Time;
    public int Level_Index;    
    /// <summary>
    /// Store_Manager.UpdateStore treats a grill with no button and a Coin_Price of zero or less as
    /// free and unlocks it silently.
    /// </summary>
    public Button buyBtn;
    public bool Unlocked;

    
}

[System.Serializable]
public class GrillType
{
    public string Name;
    /// <summary>
    /// The innermost index; Store_Manager walks GrillStoves, then grillTypes, then grills, copying
    /// saved values only where both the scene and the saved nesting have an entry.
    /// </summary>
    public Grill[] grills;
}

[System.Serializable]
public class GrillStove
{
    public string Name;
    public GrillType[] grillTypes;
    public Button unlocks_Grills;
    /// <summary>
    /// True while the unlock-all bundle is still on offer. Store_Manager hides the unlocks_Grills
    /// button when this is false on the first stove, and clears it after a bundle purchase.
    /// </summary>
    [HideInInspector]
    public bool isGrill;
}

[System.Serializable]
public class Plates
{
    public string Name;
    public int Coin_Price;
    public Button buyBtn;
    public bool Unlocked;
    public Button unlocks_Plates;
    [HideInInspector]
    public bool isPlates;
}

[System.Serializable]
public class Juicer
{
    public string Name;
    public int Coin_Price;
    public float efficiencyTime;
    public Sprite JuicerImage;
    public Button buyBtn;
    public bool Unlocked;
    public Button unlocks_Juicer;
    [HideInInspector]
    public bool isJuicer;
}

[System.Serializable]
public class Stove
{
    public string Name;
    public int Coin_Price;
    public float Cooking_Time;  
    public Sprite GrillImage;
    public Button buyBtn;
    public bool Unlocked;
    public Button unlocks_Stoves;
    public bool isStove;

}
[System.Serializable]
public class UpGrades
{

    /// <summary>
    /// Coin-only upgrade entry; Upgrade.buyGlass checks just Coin_Price.
    /// </summary>
    public string Name;
    public int Coin_Price;
    public Button buyBtn;
    public bool Unlocked;
}
[System.Serializable]
public class Ingredients
{

    public string Name;
    public int Coin_Price;
    /// <summary>
    /// ToppingUpgrade.buyGlass requires both Coin_Price and Gems_Price to be covered before
    /// Unlocked is set.
    /// </summary>
    public int Gems_Price;
    public Button buyBtn;
    public bool Unlocked;
}
[System.Serializable]
public class Pizza_Stove
{
    public string Name;
    public int Coin_Price;
    public int Gems_Price;
    public float Cooking_Time;
    public Button buyBtn;
    public bool Unlocked;
    [HideInInspector]
    public Button unlocks_Stoves;
    [HideInInspector]
    public bool isStove;
}
[System.Serializable]
public class DonutPlates
{
    public string Name;
    public int Coin_Price;
    public int Gems_Price;
    public Button buyBtn;
    public bool Unlocked;
    [HideInInspector]
    public Button unlocks_Plates;
    [HideInInspector]
    public bool isDonutPlates;
}
[System.Serializable]
public class DonutFryer
{
    public string Name;
    public int Coin_Price;
    public float Cooking_Time;
    public Button buyBtn;
    public bool Unlocked;
    public int Gems_Price;
    [HideInInspector]
    public bool isDonut;
}
