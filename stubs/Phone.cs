// Stand-in for the phone's side (not the real services): the ad network's small full-screen ad, the video ads,
// the loading screen shown at launch, the More Games page, billing, local notifications and analytics.
// It prints each request, keeps the state that Platform reads, calls back as the phone does and answers
// every purchase unpaid.
using System;
using UnityEngine;

public static class Phone
{
	public static float loadingSeconds = 3;
	public static bool smallAdShowing;
	static bool exitAd;
	public static Action exitAdClosed;

	static void Say(string what) { Console.WriteLine("[phone] " + what); }

	public static float LoadingTimeLeft() { return loadingSeconds - Time.time; }
	public static void HideLoading() { Say("loading screen hidden"); }

	public static bool SmallAdReady() { return Application.internetReachability != NetworkReachability.NotReachable; }
	public static void ShowSmallAd(bool onExit)
	{
		Say(onExit ? "small full-screen exit ad shown" : "small full-screen ad shown");
		smallAdShowing = true;
		exitAd = onExit;
	}

	public static void HideSmallAd()
	{
		Say("small full-screen ad hidden");
		smallAdShowing = false;
		if (exitAd && exitAdClosed != null) exitAdClosed();
		exitAd = false;
	}

	public static bool VideoReady() { return true; }

	// The video plays to its end at once.
	public static void ShowVideo()
	{
		Say("video ad played to the end");
		Platform.videoClose = true;
	}

	public static void ShowMoreGames() { Say("More Games page opened"); }
	public static void Billing(int product) { Say("purchase of product " + product + ": not paid, nothing credited"); }
	public static void SetNotification(int id, long milliseconds) { Say("notification " + id + " set for " + milliseconds / 1000 + " s from now"); }
	public static void CancelNotification(int id) { Say("notification " + id + " cancelled"); }
	public static void LogEvent(string name, int value) { Say("analytics event " + name + " " + value); }
}
