/*
 * Computes coin rewards kept in PlayerPrefs: a daily bonus stepping through eight amounts, and a
 * one-time bonus for each new highest level. The daily part stores the last claim time as text
 * plus a day counter; CheckDailyCoins previews the amount without writing, while AddDailyCoins
 * pays it, advances the counter and restarts the timer.
 */
using UnityEngine;
using UnityEngine.UI;



public class RCCoins : MonoBehaviour
{
	
	static string claimTimeKey = "RCcoins";
	// ------------ Day bonus --------- //
	
	static int[] daycoins = new int[8] {1000,2000,2500,3000,3500,4000,4500,5000} ;
	static System.DateTime lasttime ;
	
	
	// for saving 
	
	System.TimeSpan currentdiff;
	void Start () 
	{
		
	}
	
	void Testprint()
	{
		
		print("Check:" + CheckDailyCoins());
	}
	
	public static void StartTimer()
	{
		lasttime = System.DateTime.Now;
		
		PlayerPrefs.SetString(claimTimeKey,lasttime.ToString());
	}
	

	
	/// <summary>
	/// Time since the saved claim. It returns a zero span when nothing is saved.
	/// </summary>
	public static System.TimeSpan GetFromLastTimer()
	{
		System.TimeSpan elapsed = new System.TimeSpan();
		if(PlayerPrefs.HasKey(claimTimeKey))
		{
			// Parse reads back the text StartTimer wrote with DateTime.ToString.
			elapsed = System.DateTime.Now - System.DateTime.Parse(PlayerPrefs.GetString(claimTimeKey));
		
		}
		else
		{
			print("Not saved time..");
		}
			
		return elapsed;
	
	}

	
	// returns ,aaccordingly whatever the day is check it
	public static int CheckDailyCoins()
	{
		int coins = 0;
		System.TimeSpan time = GetFromLastTimer();
		
		if(PlayerPrefs.GetInt("BikeDay",0) > 7)
			return coins;
		
		
		// No claim stored yet, so the day-one reward applies.
		if(!PlayerPrefs.HasKey(claimTimeKey))
		{	
			
			coins= daycoins[0];
		}
		
		// Days counts whole 24-hour spans: 23 hours after a claim nothing is due, 24 hours after
		// it is.
		if(time.Days >= 1)
		{
			int day = PlayerPrefs.GetInt("BikeDay",0);
			
			coins= daycoins[day];
		}
		
		return coins;
		
	}

	public static int AddDailyCoins()
	{
		int coins = 0;
		System.TimeSpan time = GetFromLastTimer();
		
		// A counter above 7 means all eight amounts (indices 0 to 7) were paid; the last claim
		// stores 8.
		if(PlayerPrefs.GetInt("BikeDay",0) > 7)
			return coins;
		
		
		if(!PlayerPrefs.HasKey(claimTimeKey))
		{	
			PlayerPrefs.SetInt("BikeDay", 0);
			coins= daycoins[0];
			 PlayerPrefs.SetInt("BikeDay" ,1);
			StartTimer();
		}
		
		// Counter 3 with 26 hours elapsed pays daycoins[3], 3000, stores 4 and restarts the timer.
		// On a first call the span is zero, so only the block above pays.
		if(time.Days >= 1)
		{
			int day = PlayerPrefs.GetInt("BikeDay",0);
			
			coins= daycoins[day];
			PlayerPrefs.SetInt("BikeDay" , day+1);
			StartTimer();
		}
		
		return coins;
		
	}


	public static int GetCurrentDay()
	{
		
		return PlayerPrefs.GetInt("BikeDay");
	}

		// level ciompelte coins crry forwardable coins.
	// ================= Level Coins Forwardable coins ============ //
	
	static string levelkey = "RLevelCoin";
	
	/// <summary>
	/// Pays only when levelno exceeds the highest level already paid, then records it: 1 pays 1000,
	/// 2 pays 1500, 3 to 10 pay 2000, above 10 pay 2500, 0 or less nothing. With 4 recorded, level
	/// 6 pays 2000, and level 5 later pays nothing.
	/// </summary>
	public static int AddLevelCoins(int levelno)
	{
		
		int curr = -1;
		int coins = 0;
		if(!PlayerPrefs.HasKey( levelkey )) PlayerPrefs.SetInt( levelkey , 0);
		
		curr = PlayerPrefs.GetInt( levelkey );
			
		if(levelno == 1 && curr < levelno)
		{
			coins = 1000;
			PlayerPrefs.SetInt(levelkey,levelno);
		}
		if(levelno == 2 && curr < levelno)
		{
			coins = 1500;
			PlayerPrefs.SetInt(levelkey,levelno);
		}
		if(levelno >= 3 && levelno <= 10 && curr < levelno)
		{
			coins = 2000;
			PlayerPrefs.SetInt(levelkey,levelno);
		}
		if(levelno > 10 && curr < levelno)
		{
			coins = 2500;
			PlayerPrefs.SetInt(levelkey,levelno);
		}
		return coins;
			
	}

}
