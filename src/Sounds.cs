using UnityEngine;

/// <summary>
/// Holds the sound objects; the first instance to start becomes the shared one.
/// </summary>
public class Sounds : MonoBehaviour {

    public GameObject CookSound;
    public GameObject Button;
    public GameObject OrderDeliver;
    public GameObject Drag;
    public GameObject CharacterAppear;
    public GameObject Angry;
    public GameObject CoinsSounds;
    public static Sounds instance;
	// Use this for initialization
	void Start () {
        if (instance == null)
        {
            //Here we save our singleton instance
            instance = this;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
