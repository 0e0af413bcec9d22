using UnityEngine;

public class dummyClass : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		// Prints 55, the absolute difference of 68 and 13.
		print (FindDifference(68, 13));
		}
	
	// Update is called once per frame
	void Update () {
	
	}
	public decimal FindDifference (int nr1, int nr2)
	{
		// The int result is widened to decimal on return.
		return Mathf.Abs(nr1-nr2);
}
}
