/*
 * Drives the upgrade screen. Open and Close switch this object, the menu set and set2 on or off
 * together, and Open asks UpgradeController_BM to select its current bike before refreshing its
 * buttons. Each enable adds to a static visit count and, one second later, HideUnlockBtn reads the
 * lock array. It force-unlocks when the AllbikesDone pref holds "true", and hides objectsType2[2]
 * once nothing is locked. moveCamTo tweens the main camera to one of four anchors over one second
 * and restarts set2's spin after the same second from the angles Awake saved, so Awake must run
 * before any of these calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradePage_BikeMaster : MonoBehaviour
{
	public LevelSelection_BikeMaster lvlSelctionScript;
	public Menu_BikeMaster menuScriptRef;
	public UpgradeController_BM upgradeCtrScriptRef;
	public RateUs_BM rateScriptRef;
	public Share_BM shareRef;
	public DiscountPop_BM discountRef;
		
	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public Transform upgradeCamPos;
	public Transform trouserCamPos;
	public Transform pantCamPos;
	public Transform helmetPos;
	public GameObject set2;

	private Vector3 setangles;
        
	/// <summary>
	/// Assigned in Awake, so it points at whichever instance woke last.
	/// </summary>
	public static UpgradePage_BikeMaster instance;

	public GameObject Loading;
	private float slideDistance=150f;

	private Vector3 targPos=Vector3.zero, targRotation=Vector3.zero;
	/// <summary>
	/// Static, so the count keeps growing across every enable of any instance.
	/// </summary>
	public static int bikeUpgradeVisits=0;

	void OnEnable ()
	{
		bikeUpgradeVisits++;
		Debug.Log("UnlockAllBikes, "+bikeUpgradeVisits+" %"+(bikeUpgradeVisits%4)+ " rateScriptRef.gameObject.activeSelf"+rateScriptRef.gameObject.activeSelf+" shareRef.gameObject.activeSelf="+shareRef.gameObject.activeSelf);

		// Delays the lock check by one second after each enable.
		Invoke("HideUnlockBtn",1);
    }
		
	void Awake()
	{		
		instance = this;
		// Saved once so StartRotation and StopRotation can always return set2 to this pose.
		setangles = set2.transform.eulerAngles;
	}
		
	public void Close()
	{
		gameObject.SetActive(false);
		menuScriptRef.menuSet.SetActive(false);
		set2.SetActive(false);
	}
		
	public void Open()
	{
		gameObject.SetActive(true);
		Debug.Log("Open Upgrade Page "+GetComponent<UpgradeController_BM>().bikeUpgradeRef.current_bikeMenu);
		menuScriptRef.menuSet.SetActive(true);
		set2.SetActive(true);
		GetComponent<UpgradeController_BM>().chooseItem(GetComponent<UpgradeController_BM>().bikeUpgradeRef.current_bikeMenu);
		GetComponent<UpgradeController_BM>().CheckPNBtnsStatus();
	}
		
	public void OpenLvlSelection()
	{
		Close();
		lvlSelctionScript.Open();
	}		
		
	/// <summary>
	/// Returns true only if no entry is nonzero. An empty array returns true.
	/// </summary>
	bool CheckBikeUnlocks()
    {
		bool allUnlocked = true;
		// Runs i from 1 to Length and reads i-1, so every entry is visited once.
		for(int i = 1; i <= UpgradeController_BM.itemsLocksStatus.Length;i++)
		{
			if(UpgradeController_BM.itemsLocksStatus[i-1] == 0)
			{
				// Each zero entry rewrites the whole array, so three zero entries save it three
				// times.
				PlayerPrefManager.setIntArrayVal(PlayerPrefManager.bikesUnlocked, UpgradeController_BM.itemsLocksStatus);
                              
			}
			else
			{
				allUnlocked = false;
			}
		}
		Debug.Log("key : "+allUnlocked);
		return allUnlocked;
    }

	public void StoreUnlockBikes()
	{
		Debug.Log("unlock bikes..");	
	}

	public void UnlockBikes()
	{
		Debug.Log("unlock bikesss ");
		UpgradeController_BM.unlockAll_bikeyes();
		PlayerPrefs.SetString(PlayerPrefManager.AllbikesDone, "true");
	}

	public void HideUnlockBtn()
	{
		// A missing key reads as an empty string, so bikes are only force-unlocked after
		// UnlockBikes has stored "true", and only while some bike is still locked.
		if(PlayerPrefs.GetString(PlayerPrefManager.AllbikesDone) == "true" && !CheckBikeUnlocks())
		{
			UnlockBikes();
		}
		// Rechecked after the possible UnlockBikes call, so the button hides in the same call if
		// that call cleared every entry.
		if(CheckBikeUnlocks())
		{
			// objectsType2 needs at least three elements for this index.
			objectsType2[2].SetActive(false);
		}
	}
		
	public void GotoLevel()
	{
        // In single-player a locked selected item stops the level list from opening, while
        // multiplayer skips the check.
        if (!Menu_BikeMaster.IsMultiPlayer && upgradeCtrScriptRef.isItemLocked())
        {
			return;
		}
		lvlSelctionScript.Open();
	}
		
	public void GotoLvlFromWC()
	{
				// The load is requested even when Loading is null, in which case only the overlay
				// is skipped.
				loading.LoadTheLevel("Game_Main");		
					if(Loading != null)
					{
						Loading.SetActive(true);
					}
	}

	public void moveCamTo(int i)
	{
		// 1, 2 and 3 pick the trouser, helmet and pant anchors, and any other value, such as 0 or
		// 7, falls back to upgradeCamPos.
		if(i==1)
		{
			targPos = trouserCamPos.position;
			targRotation = trouserCamPos.rotation.eulerAngles;
		}
		else if(i==2)
		{
			targPos = helmetPos.position;
			targRotation = helmetPos.rotation.eulerAngles;
		}
		else if(i==3)
		{
			targPos = pantCamPos.position;
			targRotation = pantCamPos.rotation.eulerAngles;
		}
		else
		{
			targPos = upgradeCamPos.position;
			targRotation = upgradeCamPos.rotation.eulerAngles;
		}			

		SetBikesRotation();

		// Clears tweens already running on the camera, so a second call during the one-second move
		// replaces the first one.
		iTween.Stop(Camera.main.gameObject);
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position",targPos,"time",1));
		iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation",targRotation,"time",1));
	}

	public void SetBikesRotation()
	{
		Invoke("hidebikeEffect",1f);		
		// Matches the one-second camera tween, so the spin restarts once the camera has arrived.
		Invoke("StartRotation", 1f);
	}

	void StartRotation()
	{
		// Resets to the saved pose before enabling rotateComponent, so each spin begins from the
		// same angles.
		set2.transform.eulerAngles=setangles;
		if(set2.GetComponent<rotateComponent>())
			set2.GetComponent<rotateComponent>().enabled=true;
	}

	public void StopRotation()
	{
		if(set2.GetComponent<rotateComponent>())
			set2.GetComponent<rotateComponent>().enabled=false;
		// The component is disabled first, so no later frame turns set2 away from the restored
		// pose.
		set2.transform.eulerAngles=setangles;
	}

	void hidebikeEffect()
	{
		CancelInvoke("hidebikeEffect"); 
	}

	public void ShowMenu()
	{
		Close();
		menuScriptRef.Open(0f);

	}

}
