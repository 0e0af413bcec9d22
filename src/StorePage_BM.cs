/*
 * Opens its page by activating its own object.
 */
using UnityEngine;

public class StorePage_BM : MonoBehaviour
{
	public void Open()
	{
		gameObject.SetActive(true);
	}
}
