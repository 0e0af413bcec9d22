using UnityEngine;

public class Menu_BikeMaster : MonoBehaviour
{
	public static bool IsMultiPlayer;
	public static bool goingtoFail;
	// Nothing else drives the opponent, so the AI is on.
	public static bool Is_Ai = true;
	public GameObject menuSet;

	public void Open(float delay)
	{
		gameObject.SetActive(true);
	}
}
