/*
 * Turns off every 2D collider on the object and its children and turns on every 3D one, inactive
 * children included.
 */
using UnityEngine;

public class CollisionConverter : MonoBehaviour
{
	public void ConvertCollisionTo3D()
	{
		foreach (Collider2D col2d in gameObject.GetComponentsInChildren<Collider2D>(true))
			col2d.enabled = false;
		foreach (Collider col in gameObject.GetComponentsInChildren<Collider>(true))
			col.enabled = true;
	}
}
