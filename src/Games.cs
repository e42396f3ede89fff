/*
 * Serializable entry for one game, holding its name, icon sprite, bundle ID and app ID, all set by
 * the constructor.
 */
using UnityEngine;

[System.Serializable]
public class Games
{
    public string Name;
    public Sprite Icon;
	public string BundleID;
	public string AppID;

	public Games(string name_c, Sprite icon_c, string bundleid_c, string appid_c)
	{
		Name = name_c;
		Icon = icon_c;
		BundleID = bundleid_c;
		AppID = appid_c;
	}


}
