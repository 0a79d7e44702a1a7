using UnityEngine;
using System;

/// <summary>
/// The game's bridge to the phone. The daily bonus streak and the time away are kept here; ads, videos,
/// the launch loading screen, More Games, billing, notifications and analytics are handed on to the phone.
/// </summary>
public class Platform : MonoBehaviour
{
	private const string quitTimeKey="platformQuitTime";
	private const string bonusDayKey="bonusDay";
	private const string bonusCountKey="bonusCount";

	public static Platform Instance;
	public static bool isLoaded=false;
	public static bool setVideoNone=false;
	public static bool videoCanShow=Phone.VideoReady();
	public static bool videoClose=false;
	// The seconds that the game was away, from the time saved when it last quit.
	public static float offLineTimeEnergy=nowSeconds()-long.Parse(PlayerPrefs.GetString(quitTimeKey,nowSeconds()+""));

	void Awake()
	{
		Instance=this;
	}

	void OnApplicationQuit()
	{
		PlayerPrefs.SetString(quitTimeKey,nowSeconds()+"");
	}

	static long nowSeconds()
	{
		return DateTime.Now.Ticks/TimeSpan.TicksPerSecond;
	}

	static int today()
	{
		return (int)(DateTime.Now.Ticks/TimeSpan.TicksPerDay);
	}

	/// <summary>
	/// Today's bonus, 0 to 6, or -1 once today's is claimed. The day after a claim gives the next bonus;
	/// a missed day, or the day after the seventh, starts again at 0.
	/// </summary>
	public static int GetBonusCount()
	{
		int lastDay=PlayerPrefs.GetInt(bonusDayKey,0);
		int lastCount=PlayerPrefs.GetInt(bonusCountKey,-1);
		if(lastDay==today())
			return -1;
		if(lastDay==today()-1 && lastCount<6)
			return lastCount+1;
		return 0;
	}

	public static void SetBonusCount()
	{
		PlayerPrefs.SetInt(bonusCountKey,GetBonusCount());
		PlayerPrefs.SetInt(bonusDayKey,today());
	}

	public void RegisterFullScreenExitClosedListener(Action callback)
	{
		Phone.exitAdClosed=callback;
	}

	public static float GetTimeLeft() { return Phone.LoadingTimeLeft(); }
	public static void HideFakeLoading() { Phone.HideLoading(); }
	public static bool IsFullScreenSmallReady() { return Phone.SmallAdReady(); }
	public static bool IsFullScreenSmallShowing() { return Phone.smallAdShowing; }
	public static void ShowFullScreenSmall() { Phone.ShowSmallAd(false); }
	public static void ShowFullScreenExitSmall() { Phone.ShowSmallAd(true); }
	public static void HideFullScreenSmall() { Phone.HideSmallAd(); }
	public static void showVideoAds() { Phone.ShowVideo(); }
	public static void ShowMoreGames() { Phone.ShowMoreGames(); }
	public static void Billing(int product) { Phone.Billing(product); }
	public static void setNotification(int id,long milliseconds) { Phone.SetNotification(id,milliseconds); }
	public static void cancleNotification_ID(int id) { Phone.CancelNotification(id); }
}
