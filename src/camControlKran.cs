/*
 * Caches the main camera's GUILayer in Start, so Camera.main must exist by then.
 */
using UnityEngine;

public class camControlKran : MonoBehaviour {
	private Vector3 dragOrigin;
	public float dragSpeed = 2;
	private GUILayer gl;
	private Touch touch;
    public static bool canMoveCam;
    bool cantMove;

    void Start()
	{
		gl = Camera.main.GetComponent <GUILayer> ();
    }

	void Update()
	{
	}
}
