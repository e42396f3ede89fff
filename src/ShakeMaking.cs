/*
 * Records its start local position in Start and passes it, with the given object, to
 * WorkButton.ShakeReset; the static instance is the first one to start.
 */
using UnityEngine;

public class ShakeMaking : MonoBehaviour {

	public GameObject t10;

	public bool ShakePlated;
	
	Vector3 position;

	public Transform ShakePositions;

	public static ShakeMaking instance;

	public bool shaked_donut = true;

	void Start () {

		if (instance == null)
		{
			instance = this;
		}
		position = new Vector3 (gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void TestShakeReset(GameObject obj)
	{
		WorkButton.instance.ShakeReset(obj,position);
	}
}
