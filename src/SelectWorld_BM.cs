/*
 * Opens its page by activating its own object.
 */
using UnityEngine;

public class SelectWorld_BM : MonoBehaviour
{
	public void Open()
	{
		gameObject.SetActive(true);
	}
}
