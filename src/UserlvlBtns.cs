/*
 * Handles left-clicks for the GUITexture user-level panel while Menu_Vallavex.InUserlvlActive is
 * true. Update passes each press to BtnClicksdown, which finds the named objects with
 * GameObject.Find on every click and hit-tests them. Close, Download and create switch
 * Menu_Vallavex panels and fill the download or create list, next and previous slide and fade
 * Group1 and Group2, and the ten downTab buttons rebuild SliderControlVertical's tiles. Every
 * named object must exist, since Find returns null when it doesn't and the GetComponent call on
 * null throws.
 */
using UnityEngine;

public class UserlvlBtns : MonoBehaviour {
    /// <summary>
    /// Set after every click on the active panel and cleared by unlockClicks two seconds later;
    /// only the tab and popup branches read it.
    /// </summary>
    private bool clicksLocked;
    /// <summary>
    /// Start numbers for the ten tabs, 100 apart: downTab3 passes 201 and downTab10 passes 901 to
    /// createTiles.
    /// </summary>
    int[] tabSeries = { 1, 101, 201, 301, 401, 501, 601, 701, 801, 901 };
    void Start()
    {
        // Group2 begins at alpha 0 and is faded back in only by nextDownTabs.
        iTween.FadeTo(GameObject.Find("Group2"), iTween.Hash("alpha", 0, "time", .5f, "delay", 0.01, "easytype", "easeInExpo"));
    }


    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Only the frame the button goes down counts, so holding it does not repeat the click.
            BtnClicksdown(Input.mousePosition);
        }
    }



    void BtnClicksdown(Vector2 position)
    {

        if (Menu_Vallavex.InUserlvlActive == true)
        {

            // Close, Download and create are separate ifs, not an else chain, so each is tested on
            // every click.
            if (GameObject.Find("uselvlpopupclose").GetComponent<GUITexture>().GetScreenRect().Contains(position))
            {
                Menu_Vallavex.userlvlDown();
                Menu_Vallavex.MenuUp();
            }

            if (GameObject.Find("Download").GetComponent<GUITexture>().GetScreenRect().Contains(position))
            {
                Menu_Vallavex.DownloadlvlUp();
                Menu_Vallavex.userlvlDown();
                downloadlevelsscroll.mee.setDownloadedItems();
            }

            if (GameObject.Find("create").GetComponent<GUITexture>().GetScreenRect().Contains(position))
            {
                createlevelsscroll.mee.setCreatedItems();
                Menu_Vallavex.CreatelvlUp();
                Menu_Vallavex.userlvlDown();
            }

            // Next sends Group1 to x -1 and Group2 to x 0.1282493 while fading Group2 in, and
            // previous does the mirror move, sending Group2 to 1.19058 and Group1 back to
            // 0.1282493.
            if (GameObject.Find("nextDownTabs").GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
					iTween.MoveTo(GameObject.Find("Group1"), iTween.Hash("x", -1f, "time", .8f, "delay", 0.05, "easytype", "easeInExpo"));
					iTween.MoveTo(GameObject.Find("Group2"), iTween.Hash("x", .1282493f, "time", .8f, "delay", 0.05, "easytype", "easeOutExpo"));
					iTween.FadeTo(GameObject.Find("Group2"), iTween.Hash("alpha", 1, "time", .5f, "delay", 0.05, "easytype", "easeInExpo"));
			}

			if (GameObject.Find("prevDownTabs").GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
					iTween.MoveTo(GameObject.Find("Group2"), iTween.Hash("x", 1.19058f, "time", .8f, "delay", 0.05, "easytype", "easeInExpo"));
					iTween.MoveTo(GameObject.Find("Group1"), iTween.Hash("x", .1282493f, "time", .8f, "delay", 0.05, "easytype", "easeOutExpo"));
					iTween.FadeTo(GameObject.Find("Group2"), iTween.Hash("alpha", 0, "time", .5f, "delay", 0.1, "easytype", "easeInExpo"));
			}

/**************user level top buttons clicking sililities**********************************************/
			if (GameObject.Find("downTab1").GetComponent<GUITexture>().HitTest(Input.mousePosition)
				&& clicksLocked == false)
			{
			    print("creatNext Buttons");
				// Each tab clears the current tiles, then builds new ones from its tabSeries
				// entry, so downTab1 uses index 0 and passes 1.
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[0]);
			}
			else if (GameObject.Find("downTab2").GetComponent<GUITexture>().HitTest(Input.mousePosition)
				&& clicksLocked == false)
			{
			    // The else-if chain stops at the first tab that hits, and while clicks are locked
			    // every tab is skipped.
			    print("creatNext Buttons in 2");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[1]);
			}
			else if (GameObject.Find("downTab3").GetComponent<GUITexture>().HitTest(Input.mousePosition)
				&& clicksLocked == false)
			{
			    print("creatNext Buttons in 3");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[2]);
			}
			else if (GameObject.Find("downTab4").GetComponent<GUITexture>().HitTest(Input.mousePosition)
				&& clicksLocked == false)
			{
			    print("creatNext Buttons in 4");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[3]);
			}
			else if (GameObject.Find("downTab5").GetComponent<GUITexture>().HitTest(Input.mousePosition)
				&& clicksLocked == false)
			{
			    print("creatNext Buttons in 5");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[4]);
			}
			else if (GameObject.Find("downTab6").GetComponent<GUITexture>().HitTest(Input.mousePosition)
				&& clicksLocked == false)
			{
			    print("creatNext Buttons in 6");
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[5]);
			}
			else if (GameObject.Find("downTab7").GetComponent<GUITexture>().HitTest(Input.mousePosition)
				&& clicksLocked == false)
            {
			    print("creatNext Buttons in 7");
                SliderControlVertical.mee.clearTiles();
                SliderControlVertical.mee.createTiles(tabSeries[6]);
            }
			else if (GameObject.Find("downTab8").GetComponent<GUITexture>().HitTest(Input.mousePosition)
				&& clicksLocked == false)
            {
			    print("creatNext Buttons in 8");
                SliderControlVertical.mee.clearTiles();
                SliderControlVertical.mee.createTiles(tabSeries[7]);
            }
			else if (GameObject.Find("downTab9").GetComponent<GUITexture>().HitTest(Input.mousePosition)
				&& clicksLocked == false)
            {
			    print("creatNext Buttons in 9");
                SliderControlVertical.mee.clearTiles();
                SliderControlVertical.mee.createTiles(tabSeries[8]);
            }
			else if (GameObject.Find("downTab10").GetComponent<GUITexture>().HitTest(Input.mousePosition)
				&& clicksLocked == false)
            {
			    print("creatNext Buttons in 10");
                SliderControlVertical.mee.clearTiles();
                SliderControlVertical.mee.createTiles(tabSeries[9]);
            }
/********************************************ends here**********************************************/
			else if(
					GameObject.Find("popupDown").GetComponent<GUITexture>().HitTest(Input.mousePosition)
					&& clicksLocked == false
					)
            {

            }
			else if(
					GameObject.Find("popupTop").GetComponent<GUITexture>().HitTest(Input.mousePosition)
					&& clicksLocked == false
					)
            {

            }
			else if(
					GameObject.Find("popupBgBottom").GetComponent<GUITexture>().HitTest(Input.mousePosition)
					&& clicksLocked == false
					)
            {

            }

			// The lock is set after every click on the active panel, hit or miss, so even a click
			// on empty space blocks the tabs for two seconds.
			clicksLocked = true;
			// Each click schedules its own unlock, so clicks at 0 and 1.5 seconds leave the lock
			// cleared at 2 seconds.
			Invoke("unlockClicks", 2);
        }
    }

	void unlockClicks()
	{
		clicksLocked = false;
	}

}
