/*
 * Holds the state of one plated donut: Donut_making sets DonutPlated, Toppings sets one of the two
 * topping flags, and TestDonutReset hands this object to WorkButton.DonutReset.
 */
using UnityEngine;

public class Donut_working : MonoBehaviour {

	public GameObject t4;
	public GameObject t5;
	
	public bool DonutPlated;
	
	public bool StawTopping;
	public bool ChocklateTopping;

	public static Donut_working instance;

	private Vector3 position;

	public bool donut_bg = true;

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
	
	public void TestDonutReset()
	{
		WorkButton.instance.DonutReset(gameObject);
	}
}
