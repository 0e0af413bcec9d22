/*
 * Shows the player's cash in a Text and exposes itself as mee so other code can refresh it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsStatus : MonoBehaviour
{
    
	public static CoinsStatus mee; 
	public Text txt;
	// Use this for initialization
	void Awake () 
	{

		mee = this; 
		 
		 
	}

	void OnEnable()
	{
		mee = this;
		updateCoins ();
	}

	public void updateCoins ()
	{

		txt.text = "" + Upgradepage.CheckCash();
		 
	}



	void Disable()
	{
		 

		 
	}


}
