/*
 * A component that carries a level name on its object.
 */
using UnityEngine;

public class prevCreated : MonoBehaviour
{
	public string levelName;
}
