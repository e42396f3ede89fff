/*
 * Holds the shop's sound GameObjects; other scripts switch them on and off, such as CookSound,
 * through the static instance set by the first Start.
 */
using UnityEngine;

public class Sounds_Coffeeshop : MonoBehaviour {

	public GameObject CookSound;
	public GameObject Button;
	public GameObject OrderDeliver;
	public GameObject Drag;
	public GameObject CharacterAppear;
	public GameObject Angry;
	public GameObject CoinsSounds;
	public GameObject blender;
	public GameObject ovenSound;
	public GameObject DonutCook;

	public static Sounds_Coffeeshop instance;

	void Start () {
		if (instance == null)
		{
			instance = this;

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
