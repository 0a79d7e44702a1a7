/*
 * Covers the target screen: the seven-day bonus row, the daily task rows and their sorting, the
 * video reward and a diamond pack purchase. Bonus dates are saved as day numbers, and Play.today
 * is the current one.
 */
using System;
using UnityEngine;
using Xunit;

public class TargetScreenTests : Play
{
	/// <summary>
	/// A day counts as collected when its row has a Done child.
	/// </summary>
	static bool Done(int day) { return Shown(day + "/Done"); }

	[Fact]
	public void TodaysBonusPaysMarksDoneAndLightsTheTargetPointWhileAnotherDayPaysNothing()
	{
		StartWithGuidesDone();
		Assert.True(Shown("1/TodayReward") && !Done(1));
		Assert.True(GameObject.Find("targetPoint").GetComponent<UISprite>().enabled);
		// Day 2 isn't today's bonus, so clicking it pays nothing.
		Do("click targetButton", "click 2");
		Assert.Equal(1000, PlayingData.getMyCoin());
		Do("click 1");
		// Today's bonus on day 1 adds 200 coins; clicking it again pays nothing more.
		Assert.Equal("1200", Text("coinNumber"));
		Assert.True(Done(1));
		Do("click 1");
		Assert.Equal(1200, PlayingData.getMyCoin());
	}

	[Fact]
	public void BonusRowGoesOnTheNextDayAndStartsAgainAfterAMissedDayOrTheSeventh()
	{
		// Day 1 was collected yesterday, so day 2 is today's bonus and adds 30 diamonds, 10 to 40.
		PlayerPrefs.SetInt("dailyBonusNumber", 1);
		PlayerPrefs.SetInt("bonusCount", 0);
		PlayerPrefs.SetInt("bonusDay", today - 1);
		StartWithGuidesDone();
		Assert.True(Done(1) && !Done(2) && Shown("2/TodayReward"));
		Do("click 2");
		Assert.Equal(40, PlayingData.getMyDiamond());

		// A collection two days ago breaks the row, which starts again at day 1.
		PlayerPrefs.SetInt("bonusDay", today - 2);
		Do("load mainMenu");
		Assert.True(!Done(1) && !Done(2) && Shown("1/TodayReward"));
		// After all seven days, even a collection yesterday starts the row again at day 1.
		PlayerPrefs.SetInt("bonusCount", 6);
		PlayerPrefs.SetInt("bonusDay", today - 1);
		Do("load mainMenu", "click 1");
		Assert.Equal(1200, PlayingData.getMyCoin());
	}

	[Fact]
	public void OfflineEveryBonusButtonIsShut()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		StartWithGuidesDone();
		Do("click 1");
		Assert.Contains("1 takes no clicks", Printed);
		// Offline, every day is shown as collected and none as today's.
		Assert.True(Done(7) && !Shown("1/TodayReward"));
	}

	[Fact]
	public void DailyTasksShowCountsPayWhenDoneAndSortReadyInProgressCollected()
	{
		PlayerPrefs.SetString("dailyTaskTimeTip", DateTime.Now.Ticks / TimeSpan.TicksPerSecond + "");
		PlayerPrefs.SetInt("dailyTaskCount4", 1);
		StartWithGuidesDone();
		// Task 4 is complete and goes first; the tasks in progress follow, each without a collect
		// button.
		Assert.Equal("4 10 11 12 13 15", Rows());
		Assert.Equal("1/1", Text("4/dailyTaskShowNumber"));
		Assert.Equal("0/3", Text("10/dailyTaskShowNumber"));
		Assert.False(Shown("10/collectButton"));
		Do("click 4/collectButton", "wait 1");
		Assert.Equal("13", Text("diamondNumber"));
		// Collecting adds 3 diamonds and sends the task's row to the end, under another name.
		Assert.Equal("10 11 12 13 15 24", Rows());
		Do("load mainMenu");
		Assert.Equal("10 11 12 13 15 104", Rows());
	}

	[Fact]
	public void DailyTasksResetAfterADay()
	{
		// The stored time is one second more than a day ago, so the counts and collected flags
		// start over.
		PlayerPrefs.SetString("dailyTaskTimeTip", DateTime.Now.Ticks / TimeSpan.TicksPerSecond - 24 * 60 * 60 - 1 + "");
		PlayerPrefs.SetInt("dailyTaskCount4", 1);
		PlayerPrefs.SetInt("dailyTaskGetKey4", 1);
		StartWithGuidesDone();
		Assert.Equal("10 11 12 13 14 15", Rows());
		Assert.Equal(0, PlayingData.getDailyTaskCount(4));
	}

	static string Rows()
	{
		var names = new System.Collections.Generic.List<string>();
		// Enumerating a Transform gives its children in order.
		foreach (Transform row in GameObject.Find("myGrid").transform) names.Add(row.name);
		return string.Join(" ", names);
	}

	[Fact]
	public void WatchedVideoOpensTheRewardWhoseCloseAddsADiamond()
	{
		StartWithGuidesDone();
		Do("click targetButton", "click videoAdsButton");
		Assert.True(Shown("rewardShowUI"));
		Do("click rewardCloseButton");
		Assert.False(Shown("rewardShowUI"));
		// Closing the reward adds one diamond, 10 to 11.
		Assert.Equal("11", Text("diamondNumber"));
		Assert.Equal("shipingguanggao_beijing", GameObject.Find("videoAdsButton").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void DiamondPackAsksBillingAndCreditsNothingUnpaid()
	{
		StartWithGuidesDone();
		Do("click diamondPlusButton", "click 3/buyButton");
		// The purchase isn't paid, so no diamonds are added.
		Assert.Contains("purchase of product 8: not paid", Printed);
		Assert.Equal(10, PlayingData.getMyDiamond());
	}
}
