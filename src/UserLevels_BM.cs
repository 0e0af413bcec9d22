/*
 * Controls the user-levels popup and its routes to the menu, world selection, created-level and
 * downloaded-level popups, each route closing this popup first. Open animates three groups:
 * objectsType1 slides down from 1000 units above, objectsType2 scales up from zero in turn, and
 * objectsType3 rises from below in turn. Half a second later both scrollbars return to 0, and
 * multiplayer is switched off.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserLevels_BM : MonoBehaviour
{
#region vars
	public Menu_BikeMaster menuScriptRef;
	public SelectWorld_BM woldselectionRef;
	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;
	public GameObject userLevelsPop;
	public GameObject createPop1;
	public GameObject createPop2;
	public GameObject downloadPop;
	public Scrollbar scroll;
	public Scrollbar scroll2;
	public createlevelsscroll userCreatedLvlsScriptRef;

	float slideDistance=1000f;
#endregion vars

	void OnEnable ()
	{
	}

	void SetScrolValToStart()
	{
		scroll.value=0;
		scroll2.value=0;
	}

	public void Close()
	{
		userLevelsPop.SetActive(false);		
	}

	public void Open()
	{
		userLevelsPop.SetActive(true);

		foreach(GameObject go in objectsType1)
		{
			iTween.Stop(go);
			// MoveFrom starts each object slideDistance units above its position and slides it back
			// into place.
			iTween.MoveFrom(go, iTween.Hash("y",go.transform.position.y+slideDistance,"time",1f,"delay",0f));
		}
		
		float delay=0.3f;
		foreach(GameObject go in objectsType2)
		{
			iTween.Stop(go);
			iTween.ScaleFrom(go, iTween.Hash("Scale",Vector3.zero,"time",0.5f,"delay",delay));
			// Delays run 0.3, 0.5, 0.7 seconds for the first three objects.
			delay+=0.2f;
		}

		delay=0f;
		foreach(GameObject go in objectsType3)
		{
			iTween.Stop(go);
			iTween.MoveFrom(go, iTween.Hash("y",go.transform.position.y-slideDistance,"time",0.5f,"delay",delay));
			// Starts at 0, so the first object moves at once, then 0.3 and 0.6.
			delay+=0.3f;
		}

		Invoke("SetScrolValToStart",0.5f);
		Menu_BikeMaster.IsMultiPlayer=false;
	}

	public void OpenMenu()
	{
		Close();
		menuScriptRef.Open(0);
	}

	public void OpenWorldSelection()
	{
		Close();
		woldselectionRef.Open();
	}

	public void closeuserlevelpop()
	{
		SliderControlVertical.mee.levelBoard.SetActive(false);
		SliderControlVertical.levelboardopened=false;
	}
	
	public void OpenCreatedLvlPop()
	{
		Close();
		createPop1.SetActive(true);		
		// Relies on createlevelsscroll.mee having been set in that component's Start.
		createlevelsscroll.mee.setCreatedItems();
	}

	public void OpenDownloadedLevels()
	{
		Close();
		downloadPop.SetActive(true);		
		downloadlevelsscroll.mee.setDownloadedItems();		
	}
}
