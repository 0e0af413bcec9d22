/*
 * Appends "a_" and the parent's name, unless the parent is NewLevelComplete, then passes the name
 * to GUIUtils.FindAndFit.
 */
using UnityEngine;

public class fittext : MonoBehaviour
{
	GUITexture tex;
	// Use this for initialization
	void Start ()
	{
		if(transform.parent != null && transform.parent.name != "NewLevelComplete")
			name = name + "a_" + transform.parent.name;
		tex = GUIUtils.FindAndFit(name);
	}
}
