/*
 * A component that carries a level name on its object.
 */
using UnityEngine;

public class prevDonloaded : MonoBehaviour
{
	public string levelName;
}
