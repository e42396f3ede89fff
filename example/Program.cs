// The start, doing the engine's part: it creates the first scene's object holding GameManager,
// runs a few frames, and prints the loaded progress and where the save file lives.
using System;
using UnityEngine;

static class Program
{
    static void Main()
    {
        var manager = new GameObject("GameManager");
        manager.AddComponent<GameManager>();
        EngineHost.Run(0.5f);

        SaveData save = SaveData.Instance;
        Console.WriteLine("Initialized: " + GameManager.Instance.Initialized);
        Console.WriteLine("Coins: " + save.Coins + "  Gems: " + save.Gems + "  Keys: " + save.key);
        Console.WriteLine("Energy: " + GameManager.Instance.Energy + " (since " + GameManager.Instance.EnergyTime + ")");
        Console.WriteLine("Burger kitchen level: " + save.fish + "  Pizza shop level: " + save.pizza_lvl + "  Coffee shop level: " + save.coffe_lvl);
        Console.WriteLine("Kitchens open: " + save.kitchen + "  Ads removed: " + save.RemoveAds);
        Console.WriteLine("Save folder: " + Application.persistentDataPath);
        foreach (Exception e in EngineHost.Errors) Console.WriteLine(e);
    }
}
