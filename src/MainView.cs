/*
 * gotoEditScene leaves test mode and shows the edit view. mee holds the instance set in Awake.
 */
using UnityEngine;

public class MainView : MonoBehaviour
{
	public static MainView mee;
	public static bool nowinTestMode;
	public GameObject editView;

	void Awake()
	{
		mee = this;
	}

	public void gotoEditScene()
	{
		nowinTestMode = false;
		editView.SetActive(true);
	}
}
