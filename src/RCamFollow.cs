/*
 * Keeps the camera five units from Target along its starting direction, closing half the gap each
 * frame.
 */
using UnityEngine;


public class RCamFollow : MonoBehaviour
{
	public Transform Target;
	private Vector3 dir;
	float dist = 5f;
	void Start () 
	{
		dir = transform.position - Target.position;
		dir.Normalize();
	
	}
	

	void Update () 
	{
		transform.position = Vector3.Lerp(transform.position, Target.position+(dir*dist), 0.5f);
	}
}
