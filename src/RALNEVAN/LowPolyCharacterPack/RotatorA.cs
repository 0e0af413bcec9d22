using UnityEngine;

namespace RALNEVAN.LowPolyCharacterPack
{
	// This class rotates gameobject
	public class RotatorA : MonoBehaviour 
	{
		// Rotation vector 
		public Vector3 rotationVector = Vector3.zero;
		
		void Update () 
		{
			// Multiplying by deltaTime makes rotationVector degrees per second.
			transform.Rotate(rotationVector * Time.deltaTime);
		}
	}
}
