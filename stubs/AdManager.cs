// Stand-in for the ad service: logs what it is asked and answers that no reward video was watched.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public static AdManager instance;

	public enum PageType { LF, LC, Upgrade }

	public delegate void RewardVideoCallback(bool result);

	// A test sets this to have the reward video answer that it was watched.
	public bool rewardVideoWatched;

	void Awake()
	{
		instance = this;
	}

	public void RunActions(PageType page, int level, int cash)
	{
		Debug.Log("AdManager.RunActions " + page);
	}

	public void ShowRewardVideoWithCallback(RewardVideoCallback cb)
	{
		cb(rewardVideoWatched);
	}

	public void BuyItem(Stores.AdsManager.AdReason reason, bool b, System.Action<bool> callback)
	{
		Debug.Log("AdManager.BuyItem " + reason);
	}
}

namespace Stores
{
	public class AdsManager
	{
		public enum AdReason { LowCoins }
	}
}
