using UnityEngine;

/// <summary>
/// Holds move points and a drift time; its methods are empty.
/// </summary>
public class Cardrifting : MonoBehaviour {
		public GameObject[] Movepoints;
		public float Timetodrift = 5f;

		// Use this for initialization
		void Start () {
				

		}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Makecardrift(){
	

	}

}
