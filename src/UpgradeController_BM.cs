/*
 * Runs the upgrade screen: picking a category, stepping through items 1 to 15, showing prices or a
 * play state, and buying items. Awake copies the five price tables into priceDetailsList before
 * Start loads lock flags from PlayerPrefManager into the static itemsLocksStatus. chooseItem is
 * the central path: it stores the choice in bikeUpgradeRef, refreshes the specs, then
 * checkLokStatsAndShowPrices either shows a price or commits the choice to BikeUpgrade. Item
 * numbers are 1-based, while the lock and price arrays are read at number minus one. Other scripts
 * reach the live instance through the static mee.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeController_BM : MonoBehaviour {

	public BikeUpgrade_Menu bikeUpgradeRef;
	public UpgradePage_BikeMaster upgradePageRef;
	public StorePage_BM storePageRef;
	public Button playButton;
	public Sprite[] plyButtonsSkins;
	public Text itemPriceTxt;
	public Text itemPriceTxt2;
	public GameObject bikeDetails;
	public GameObject coinImg;
	public GameObject BuyAlert;
	public Image[] specsArray;
	public Sprite[] specsSkins;
	public Text _NameTxt;
	/// <summary>
	/// Set in Start, so it stays null until the first Start runs; static callers such as
	/// unlockAll_bikeyes check it first.
	/// </summary>
	public  static UpgradeController_BM mee;
	public Scrollbar scroll;
	public int currentItemSelectedIndex;
	/// <summary>
	/// The array order sets the category index used everywhere else: 0 bike, 1 jersey, 2 helmet, 3
	/// pants, 4 pack, and price1..price5 follow the same order.
	/// </summary>
	private string[] selections = new string[]{"Bike", "Jersey", "Helmet", "Pants", "Pack"};	
	private string currentSelection = "Pack";
	/// <summary>
	/// Starts at 4 so that it matches the initial "Pack" selection.
	/// </summary>
	private int currentCategoryIndex = 4;
	[System.Serializable]
	public class TypeSkins{

		public Sprite[] skins;
	
	}
	public UpgradeController_BM.TypeSkins[] buttonSkins;
	
	public  GameObject coinshare_pop;
	/// <summary>
	/// A 1 marks an item as locked and showing a price; any other value shows it as playable. Slot
	/// k holds item k+1.
	/// </summary>
	public static int[] itemsLocksStatus;
	/// <summary>
	/// These three tables give sprite indices into specsSkins with values 0 to 4, so specsSkins
	/// needs at least five sprites.
	/// </summary>
	private int[] values=new int[]{0,1,2,3,2,3,2,3,4,3,4,4,3,4,3,4};
	private int[] values2=new int[]{2,0,1,1,0,1,3,1,3,2,2,1,4,2,2,4};
	private int[] values3=new int[]{1,2,2,0,3,2,4,3,2,4,3,2,3,3,4,4};
	private string[] names1=new string[]{ "Stingray VZR","Hopper 500 XT","LT Bumbleray","Trailblazer II","Thunderstorm","Hazelslash","Blazebird","Tornado","Lightning Bolter","Blizz Ride","Glamour 225","CB Hornet 360R","Super Splendor","Gixxer 115","FZ SQ V2.2"};
	private string[] names2=new string[]{"SpeedRay Pack","Crimson Pack","Fire Pack","Dynamo Pack","Alpha Pack","Riders Pack","Millennia Pack","Esteem Pack","Trophy Pack","Ultimate Pack"};
	private int[] price1=new int[]{0,5000,10000,20000,30000,50000,75000,100000,125000,1500000,1750000,2000000,2250000,2500000,3000000};
	private int[] price2=new int[]{0,200,400,600,700,800,900,900,1000,1000,1000,1000,1000,1000,1000};
	private int[] price3=new int[]{0,100,200,250,300,300,350,400,600,650,650,650,650,650,650};
	private int[] price4=new int[]{0,100,200,300,400,500,550,650,700,800,800,800,800,800,800};
	private int[] price5=new int[]{0,5000,10000,20000,30000,50000,75000,100000,125000,1500000,1750000,2000000,2250000,2500000,3000000};
	public PricesDetals[] priceDetailsList=new PricesDetals[5];
	
	void Awake()
	{
	AddPricesInfo();
	
	}
	void Start () {
		mee = this;
		
		updateTypeButtonSkins ();
		// Delayed, not set at once, so the reset lands after the scroll content has had time to
		// lay itself out.
		Invoke ("SetScrolValToStart", 0.5f);
		getLocksStatus ();
		CheckPNBtnsStatus();
	  	  }
	void OnEnable()
	{
		// Coroutines stop when the object is disabled, so a _NextItem or _PrevItem cut off
		// mid-wait would leave isReady false and lock the arrows; enabling again clears that.
		isReady=true;
		if(AdManager.instance)
		AdManager.instance.RunActions (AdManager.PageType.Upgrade, LevelSelection_BikeMaster.SelectedLevel, 0);
	}

	void SetScrolValToStart()
	{
		scroll.value = 0.0f;
	}

	/// <summary>
	/// If name matches no entry, currentCategoryIndex keeps its previous value but currentSelection
	/// still changes, so no chooseItem branch will match.
	/// </summary>
	public void SelectCategory(string name)
	{
		currentSelection = name;
		for(int i=0; i<selections.Length; i++)
		{
			if(selections[i] == currentSelection)
			{
				currentCategoryIndex = i ;

			}
		}

		UpgradePage_BikeMaster.instance.moveCamTo (currentCategoryIndex);

		Debug.Log ("currentSelection-----" +currentSelection);
		updateTypeButtonSkins ();
		// The bike details panel appears only for bikes and packs, the two categories that call
		// UpdateSpecs.
		if (currentSelection == selections [0] || currentSelection == selections [4]) 
		{
			bikeDetails.SetActive (true);
		} 
		else {
			bikeDetails.SetActive (false);
		}
		scroll.value = 0.0f;
		resetTypeBtnsState ();
		getLocksStatus ();
	}


	void updateTypeButtonSkins()
	{
	}
	void resetTypeBtnsState()
	{
	}
	/// <summary>
	/// numb is the 1-based item number. A pack applies one number to all four gear slots, so item 3
	/// sets bike, helmet, jacket and pants to 3.
	/// </summary>
	public void chooseItem(int numb)
	{
		if(UpgradePage_BikeMaster.instance)
		UpgradePage_BikeMaster.instance. SetBikesRotation ();
		currentItemSelectedIndex=numb;
		if (currentSelection == selections [0])
		{
			bikeUpgradeRef.current_bikeMenu=numb;
        	UpdateSpecs(numb,1);
		}
		else if(currentSelection == selections[1])
        {
			bikeUpgradeRef.current_jacketMenu=numb;
        }
        else if(currentSelection == selections[2])
        {
           bikeUpgradeRef.current_helmetMenu=numb;
        }
        else if(currentSelection == selections[3])
        {
            bikeUpgradeRef.current_pantMenu=numb;
        }
		else if(currentSelection == selections[4])
		{
			bikeUpgradeRef.current_bikeMenu=numb;
			bikeUpgradeRef.current_helmetMenu=numb;
			bikeUpgradeRef.current_jacketMenu=numb;
			bikeUpgradeRef.current_pantMenu=numb;
        	UpdateSpecs(numb,1);
		}
		resetTypeBtnsState ();
		bikeUpgradeRef.UpdateBike();
		Debug.Log (" clicked on item"+numb);
		// Runs last, so any commit to BikeUpgrade made inside it uses the menu indices set above.
		checkLokStatsAndShowPrices (numb);
	}
	
	
	
	/// <summary>
	/// Item 1 is always treated as owned. For any other item, if lock slot index-1 holds 1, the
	/// price for the current category is shown. Example: bikes with index 3 locked show price1[2],
	/// which is 10000.
	/// </summary>
	public void checkLokStatsAndShowPrices(int index)
	{
	 	if (index == 1)
	 	{
			playButton.image.overrideSprite = plyButtonsSkins [0];
			itemPriceTxt.text=string.Empty;
			itemPriceTxt2.text="PLAY";
			playButton.gameObject.SetActive(false);
			coinImg.SetActive(false);
			UpdateOrgBikeVals();
		}
	 	else if (itemsLocksStatus [index - 1] == 1) {
			if (index == 2)
			{
				playButton.image.overrideSprite = plyButtonsSkins [1];
				playButton.gameObject.SetActive(true);
				itemPriceTxt.text = priceDetailsList [currentCategoryIndex].price [index - 1].ToString ();
				itemPriceTxt2.text = priceDetailsList [currentCategoryIndex].price [index - 1].ToString ();
				coinImg.SetActive(true);
			}
			else{
				playButton.image.overrideSprite = plyButtonsSkins [1];
				playButton.gameObject.SetActive(true);
				itemPriceTxt.text = priceDetailsList [currentCategoryIndex].price [index - 1].ToString ();
				itemPriceTxt2.text = priceDetailsList [currentCategoryIndex].price [index - 1].ToString ();
				coinImg.SetActive(true);
			}
		} 
		else {
			playButton.image.overrideSprite = plyButtonsSkins [0];
			itemPriceTxt.text=string.Empty;
			itemPriceTxt2.text="PLAY";
			playButton.gameObject.SetActive(false);
			coinImg.SetActive(false);
			// Only this branch and the item 1 branch commit the previewed choice, so browsing
			// locked items never changes the equipped gear.
			UpdateOrgBikeVals();
			
		}
	 }

	/// <summary>
	/// Copies the menu-side selections into the static BikeUpgrade fields for the current category;
	/// a pack copies all four.
	/// </summary>
	private  void UpdateOrgBikeVals()
	{
		Debug.Log("  currentCategoryIndex in UpdateOrg BikeVals"+currentCategoryIndex);
		if(currentCategoryIndex == 0)
            {
                BikeUpgrade.current_bike =   bikeUpgradeRef.current_bikeMenu;
            }
            else if(currentCategoryIndex == 1)
            {
                BikeUpgrade.current_jacket =   bikeUpgradeRef.current_jacketMenu;
            }
            else if(currentCategoryIndex == 2)
            {
               BikeUpgrade.current_helmet =   bikeUpgradeRef.current_helmetMenu;
            }
            else if(currentCategoryIndex == 3)
            {
               BikeUpgrade.current_pant =   bikeUpgradeRef.current_pantMenu;
            }
			else if (currentCategoryIndex == 4) {
				BikeUpgrade.current_bike = bikeUpgradeRef.current_bikeMenu;
				BikeUpgrade.current_jacket = bikeUpgradeRef.current_jacketMenu;
				BikeUpgrade.current_helmet = bikeUpgradeRef.current_helmetMenu;
				BikeUpgrade.current_pant = bikeUpgradeRef.current_pantMenu;
			}
	}

	/// <summary>
	/// Returns false for items 0 and 1 and for unlocked items. Otherwise it tries to spend the
	/// price. It returns true whenever the item was locked on entry, even after a successful
	/// purchase, and that purchase shows up only through the refreshed UI and coin display.
	/// </summary>
	public bool isItemLocked()
	{
		bool IsLocked=true;
		 if(currentItemSelectedIndex==0 || currentItemSelectedIndex==1 ||itemsLocksStatus[currentItemSelectedIndex-1] == 0)//at index zero for bikes item is free and also in locked status 0
		 {
			Debug.Log("item not locked");  
			IsLocked=false;              
		 }
		 else
		 {
			 Debug.Log(currentItemSelectedIndex+" : in lock "+priceDetailsList [currentCategoryIndex].price [currentItemSelectedIndex-1]);
			 if (PlayerPrefManager.CHECK_AND_DEDUCTCOINS (priceDetailsList [currentCategoryIndex].price [currentItemSelectedIndex-1]))
			 {
				// The unlock is saved straight away, then the price display is redrawn so that it
				// switches to the play state.
				itemsLocksStatus[currentItemSelectedIndex - 1] = 0;
					PlayerPrefManager.setIntArrayVal (PlayerPrefManager.bikesUnlocked, itemsLocksStatus);
					checkLokStatsAndShowPrices(currentItemSelectedIndex);
				if(CoinsStatus.mee)
				CoinsStatus.mee.updateCoins();
			 }
			 else
			 {
				// Both branches raise the same low-coins store prompt; item 2 only logs a
				// different message.
				if(currentItemSelectedIndex != 2)         //check for itemindex is 2
				{Debug.Log(" No sufficientCoins show Store");
					IsLocked=true;
					if(AdManager.instance)
					AdManager.instance.BuyItem (Stores.AdsManager.AdReason.LowCoins, true, null);
				}
				else{
					if(currentItemSelectedIndex == 2 )
					{
						Debug.Log(" share to unlock....");
					if(AdManager.instance)						
					 AdManager.instance.BuyItem (Stores.AdsManager.AdReason.LowCoins, true, null);
					}
				}
			 }
		 	
		 }
		 return IsLocked;
	}
	void showBuyAlert()
	{
		BuyAlert.SetActive(true);
	}
	/// <summary>
	/// Unlocks the selected item without any coin check, saves it, and refreshes the display.
	/// </summary>
	public void BuyItemYes()
	{
		BuyAlert.SetActive(false);
		itemsLocksStatus[currentItemSelectedIndex-1]=0;
	
		PlayerPrefManager.setIntArrayVal (PlayerPrefManager.bikesUnlocked, itemsLocksStatus);

		Debug.Log("  aft Val"+itemsLocksStatus[currentItemSelectedIndex-1]);
		checkLokStatsAndShowPrices(currentItemSelectedIndex);
		Debug.Log(PlayerPrefManager.getIntArrayVal (PlayerPrefManager.bikesUnlocked,0,0)+"  bikes data  "+ PlayerPrefs.GetInt(PlayerPrefManager.bikesUnlocked));
	}

	/// <summary>
	/// Static so it can be called without an instance. It loads the lock flags again, clears all 15
	/// flags, saves them, and sets the "UnlockAllBikes" flag. UI refreshes run only if mee exists.
	/// </summary>
	public static void unlockAll_bikeyes()
	{
		itemsLocksStatus=PlayerPrefManager.getIntArrayVal (PlayerPrefManager.bikesUnlocked,1,15);
		for (int k = 0; k <15 ; k++)
		{
			itemsLocksStatus[k]=0;
			if(mee)
			mee.checkLokStatsAndShowPrices(k+1);
		}
		PlayerPrefManager.setIntArrayVal (PlayerPrefManager.bikesUnlocked, itemsLocksStatus);
		PlayerPrefs.SetString ("UnlockAllBikes", "Done");
		if(UpgradePage_BikeMaster.instance)
		UpgradePage_BikeMaster.instance.HideUnlockBtn();
		Debug.Log(PlayerPrefs.GetString ("UnlockAllBike") +":=== UnlockAllBike");
	}
	public void ShowStorePage()
	{
		storePageRef.Open();
	}
	private void UpdateSpecs(int numb,int type)
	{
		Debug.Log("Num:="+numb);
		// numb indexes the value tables directly but names at numb-1, so item 1 gives names1[0];
		// the value tables have 16 entries, enough for indices 0 to 15.
		specsArray [0].overrideSprite =specsSkins[values[numb]];
		specsArray [1].overrideSprite =specsSkins[values2[numb]];
		specsArray [2].overrideSprite =specsSkins[values3[numb]];
		if (type == 1) {
			_NameTxt.text = names1 [numb - 1];
		} 
		else {
			
			_NameTxt.text = names2 [numb - 1];
		}
	}

	/// <summary>
	/// Every category gets a fresh 15-slot array, and each source table holds exactly 15 prices.
	/// Index 0 is 0 in every table, which matches item 1 being free.
	/// </summary>
	private  void AddPricesInfo()
	{

	int category=0;
		priceDetailsList[category].price=new int[15];
		for (int k1 = 0; k1 < price1.Length; k1++) {
			priceDetailsList[category].price[k1]=price1[k1];
		}

	category++;
		priceDetailsList[category].price=new int[15];
		for (int k1 = 0; k1 < price2.Length; k1++) {
			priceDetailsList[category].price[k1]=price2[k1];
		}

	category++;
		priceDetailsList[category].price=new int[15];
		for (int k1 = 0; k1 < price3.Length; k1++) {
			priceDetailsList[category].price[k1]=price3[k1];
		}

	category++;
		priceDetailsList[category].price=new int[15];
		for (int k1 = 0; k1 < price4.Length; k1++) {
			priceDetailsList[category].price[k1]=price4[k1];
		}

	category++;
		priceDetailsList[category].price=new int[15];
		for (int k1 = 0; k1 < price5.Length; k1++) {
			priceDetailsList[category].price[k1]=price5[k1];
		}

	}

	private void getLocksStatus()
	{
		// Reads the same bikesUnlocked key whatever the current category is.
		itemsLocksStatus=PlayerPrefManager.getIntArrayVal (PlayerPrefManager.bikesUnlocked,1,15);
	}
	/// <summary>
	/// Unlocks item 2 (slot 1) directly, then opens the share popup one second later.
	/// </summary>
	public  void buy2ndBike()
	{
		BuyAlert.SetActive(false);
		itemsLocksStatus[1]=0;
		PlayerPrefManager.setIntArrayVal (PlayerPrefManager.bikesUnlocked, itemsLocksStatus);

		Debug.Log("  aft Val"+itemsLocksStatus[1]);
	
		checkLokStatsAndShowPrices(2);
		// Invoke finds the method by its name string, so renaming openSharepop breaks this call
		// without any compile error.
		Invoke("openSharepop",1f);
	}
	void openSharepop()
	{
		coinshare_pop.SetActive(true);	
	}
	public	void CloseSharepop()
	{
		coinshare_pop.SetActive(false);
	}
	public void ShareandgetCoins()
	{
	}
	public void BuyItemNo()
	{
		BuyAlert.SetActive(false);
	}

	/// <summary>
	/// Maps the category index to its PlayerPrefManager key; an index outside 0 to 4 gives an empty
	/// string.
	/// </summary>
	public string getCurrentCategoryKey()
	{
		string key= string.Empty;
		if(currentCategoryIndex==0)
		{
			key=PlayerPrefManager.bikesUnlocked;
		}
		else if(currentCategoryIndex==1)
		{
			key = PlayerPrefManager.shirtsUnlocked;
		}
		else if(currentCategoryIndex==2)
		{
			key = PlayerPrefManager.helmetsUnlocked;
		}
		else if(currentCategoryIndex==3)
		{
			key = PlayerPrefManager.pantsUnlocked;
		}
		else if(currentCategoryIndex==4)
		{
			key = PlayerPrefManager.totalPacksUnlocked;
		}

		return key;
	}

	public GameObject nxtBtn,PrevBtn;
	/// <summary>
	/// The 1-based item shown by the next/previous arrows, kept between 1 and 15 by
	/// CheckPNBtnsStatus.
	/// </summary>
	int currentItem=1;
	bool isReady=true;
	public void NextItem()
	{
		StartCoroutine (_NextItem ());
	}
	IEnumerator _NextItem()
	{
		
		// Ignores clicks while an earlier step is still running, so fast taps cannot skip items.
		if(!isReady)
			yield break;
		
		// Incremented before any bounds check. The arrow is hidden at 15, so the clamp in
		// CheckPNBtnsStatus only catches values that go out of range.
		currentItem++;
		Debug.Log("currentItem:==="+currentItem);
		isReady = false;
		if(SoundManager.obj)
			SoundManager.obj.PlaySource1Clip (1);
		yield return new WaitForSeconds (0.2f);
		chooseItem (currentItem);
		CheckPNBtnsStatus ();
		if(UpgradePage_BikeMaster.instance)
		UpgradePage_BikeMaster.instance.StopRotation();
		// The extra wait lets the camera and rotation settle before the next click is accepted,
		// about 0.41 seconds per step in total.
		yield return new WaitForSeconds (0.21f);
		isReady = true;

	}
	public void PrevItem()
	{
		StartCoroutine (_PrevItem());
	}
	IEnumerator _PrevItem()
	{
		if(!isReady)
			yield break;
		
		currentItem--;
		isReady = false;
		if(SoundManager.obj)
			SoundManager.obj.PlaySource1Clip (1);
		yield return new WaitForSeconds (0.2f);
		chooseItem (currentItem);
		CheckPNBtnsStatus ();
		if(UpgradePage_BikeMaster.instance)
		UpgradePage_BikeMaster.instance.StopRotation();
		yield return new WaitForSeconds (0.21f);
		isReady = true;
	}

	/// <summary>
	/// Clamps first, then hides an arrow at either end: at 15 only Prev is shown, and at 1 only
	/// Next.
	/// </summary>
	public void CheckPNBtnsStatus()
	{
		currentItem = Mathf.Clamp (currentItem,1,15);
		nxtBtn.SetActive (true);
		PrevBtn.SetActive (true);

		if (currentItem >= 15)
			nxtBtn.SetActive (false);
		if(currentItem <= 1)
			PrevBtn.SetActive (false);
	}

	/// <summary>
	/// Serializable so the price arrays can also be seen and edited in the inspector; Awake
	/// overwrites them with the tables above.
	/// </summary>
	[System.Serializable]
	public class PricesDetals
	{
		public int[] price;
	}
}
