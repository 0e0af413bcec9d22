/*
 * Shows and hides the user-level menu groups through static methods that act on mee, so those
 * methods depend on Awake having run. Only Start and userlvlDown write InUserlvlActive.
 */
using UnityEngine;

public class Menu_Vallavex : MonoBehaviour
{
	public static bool InUserlvlActive;
	public static Menu_Vallavex mee;

	public GameObject userlvlGroup;
	public GameObject menuGroup;
	public GameObject downloadGroup;
	public GameObject createGroup;

	void Awake()
	{
		mee = this;
	}

	// The user-level menu takes clicks while its group shows at the start.
	void Start()
	{
		InUserlvlActive = userlvlGroup.activeSelf;
	}

	public static void userlvlDown()
	{
		mee.userlvlGroup.SetActive(false);
		InUserlvlActive = false;
	}

	public static void MenuUp()
	{
		mee.menuGroup.SetActive(true);
	}

	public static void DownloadlvlUp()
	{
		mee.downloadGroup.SetActive(true);
	}

	public static void CreatelvlUp()
	{
		mee.createGroup.SetActive(true);
	}
}
