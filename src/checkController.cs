using UnityEngine;

/// <summary>
/// Holds the selected object in a static field shared by all instances.
/// </summary>
public class checkController : MonoBehaviour {

	public static GameObject gameObjectSelected;    

	// Use this for initialization
	void Start () 
	{
		// Cleared on start so no selection carries over from an earlier scene.
		gameObjectSelected = null;
	}
}
