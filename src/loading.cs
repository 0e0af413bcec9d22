/*
 * Shows or hides the loading screen. LoadTheLevel shows the screen, when an instance exists,
 * before loading the named scene.
 */
using UnityEngine;

public class loading : MonoBehaviour
{
	public static loading Instance;
	public GameObject loadingScreen;

	void Awake()
	{
		Instance = this;
	}

	public void HandleActive(bool active)
	{
		loadingScreen.SetActive(active);
	}

	public static void LoadTheLevel(string name)
	{
		if (Instance)
			Instance.HandleActive(true);
		Application.LoadLevel(name);
	}
}
