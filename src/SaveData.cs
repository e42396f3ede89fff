/*
 * Serializable container for saved progress: shared values such as level, coins, gems, energy and
 * kitchen, plus per-scene equipment lists for the fish, pizza, donut and coffee-shop scenes. The
 * parameterless constructor keeps the field initializers, so a fresh save starts at level 1 with 5
 * coins and 3 gems. The full constructor copies each argument into its matching field, and lists
 * are stored as the same references that were passed in.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SaveData
{
    #region CommonToAllScenes
    /// <summary>
    /// Static, so it belongs to the type and is not serialized with any instance.
    /// </summary>
    public static SaveData Instance;
    public int Level = 1;
    public bool RemoveAds = false;
    public int coffe_lvl = 1;
    public int pizza_lvl = 1;
    public int fish = 1;
    public int Coins = 5;
    public int Gems = 3;
    public int key;
    public int kitchen = 1;
    public string TwentyFour;
    public bool Fullday;
    public int timeelapsedACG;
    public int Energy;
    /// <summary>
    /// Kept as a string and filled from the constructor's _dateTime argument.
    /// </summary>
    public string EnergyDownTime;

    #endregion

    #region FishScene
    public List<GrillStove> grillStoves;
    public List<Plates> plates;
    public List<Juicer> juice;
    public  List<Stove>  Stoved;
    public  List<UpGrades>  Grade;

    #endregion


    #region Pizza

    public List<Ingredients> Pizza;
    public List<Pizza_Stove> PizzaStove;

    #endregion

    #region Donut

    public List<DonutPlates> donutplates;
    public List<DonutFryer> Donutfryer;


    #endregion


    #region CoffeeShop

    public List<CoffeeMachine> CofMachine;
    public List<ShakeTray> Shaketray;

    public List<CakeTray> Caketray;
    public List<UpGradeCoffeeShop> UpgradeCoffee;


    #endregion

    /// <summary>
    /// Neither constructor sets this field, so it stays null until it is assigned elsewhere.
    /// </summary>
    public string hashOfSaveData;



    //___Constructor

    public SaveData()
    {
        // Writes to the Unity console each time a save object is created this way.
        MonoBehaviour.print("Initilize");

    }

    /// <summary>
    /// Arguments are positional and many share a type, so swapping two int or two list arguments
    /// still compiles but stores the values in the wrong fields.
    /// </summary>
    public SaveData(bool ads, int levels, int _coffe, int _pizz, int _fish, int coins, int gems, int _key, int _kitchen, string _TwentyFour,
        bool _fullday, int _timeelapsedACG, int _energy, string _dateTime, List<GrillStove> _grillStoves,
        List<Plates> _plates, List<Juicer> _juice,List<Stove> _stoved, List<UpGrades> _upGrade, List<Ingredients> pizza, List<Pizza_Stove> Pizza_stove_data ,
        List<DonutPlates> _Dplates, List<DonutFryer> _Dfryer,List<CoffeeMachine> _Cmachine, List<ShakeTray> _Stray, List<CakeTray> _Ctray, List<UpGradeCoffeeShop> _upgrade
        )
    {
        RemoveAds = ads;
        Level = levels;
        coffe_lvl = _coffe;
        pizza_lvl = _pizz;
        fish = _fish;
        Coins = coins;
        Gems = gems;
        key = _key;
        kitchen = _kitchen;
        TwentyFour = _TwentyFour;
        Fullday = _fullday;

        timeelapsedACG = _timeelapsedACG;
        Energy = _energy;
        EnergyDownTime = _dateTime;


        grillStoves = _grillStoves;
        plates = _plates;
        juice = _juice;
        Stoved = _stoved;
        this.Grade = _upGrade;


        this.Pizza = pizza;
        PizzaStove = Pizza_stove_data;

        donutplates = _Dplates;
        Donutfryer = _Dfryer;

        CofMachine = _Cmachine;

        Shaketray = _Stray;

        Caketray = _Ctray;

        UpgradeCoffee = _upgrade;


    }
}
