using UnityEngine;
using Xunit;

/// <summary>
/// Covers the choose menu: switching to the female team, paying to train, the training cooldown
/// that survives a scene reload, and the first-visit guide. Each test starts from a clean save, and
/// the Stats helper reads one team's stats straight from the saved data.
/// </summary>
public class ChooseMenuTests : Play
{
	/// <summary>
	/// Sums one team's four stats; stat indices interleave the teams, so team 0 reads 0, 2, 4, 6
	/// and team 1 reads 1, 3, 5, 7.
	/// </summary>
	static int Stats(int team)
	{
		int sum = 0;
		for (int i = 0; i < 4; i++) sum += PlayingData.getPropertyNum(i * 2 + team);
		return sum;
	}

	[Fact]
	public void TrainingPaysForOneToThreePointsThenCoolsDownAcrossARestart()
	{
		// Stat 1 is a female stat, so that team starts at 4; after training its sum must land
		// between 5 and 7, a gain of one to three points.
		PlayerPrefs.SetInt("property1", 4);
		StartWithGuidesDone();
		Do("load chooseMenu", "click femaleTeamButton");
		Assert.True(Shown("chooseFemaleTeam") && !Shown("chooseMaleTeam"));
		Assert.Equal("4", Text("propertyLabel0"));
		Do("click femaleTrainButton");
		// The clean save starts at 1000 coins, so one training costs 500.
		Assert.Equal(500, PlayingData.getMyCoin());
		Assert.InRange(Stats(1), 5, 7);
		Assert.Equal(1, PlayingData.getDailyTaskCount(4));
		Assert.Equal("30:00", Text("femaleTrainWord"));
		Do("load chooseMenu");
		// The cooldown runs on the clock and not on frames, so reloading the scene may already
		// show one or two seconds gone.
		Assert.Matches("^(30:00|29:5[89])$", Text("femaleTrainWord"));
		Assert.True(TeamTraning.instance.isCanDeleteTime());
		TeamTraning.instance.deleteTrainTime();
		Assert.Equal("Train", Text("femaleTrainWord"));
		Assert.False(TeamTraning.instance.isCanDeleteTime());
	}

	[Fact]
	public void TrainingWithEveryStatFullOrShortOfCoinsSpendsNothing()
	{
		// All four male stats (indices 0, 2, 4, 6) are at 10, so training that team has nothing
		// left to raise.
		for (int i = 0; i < 4; i++) PlayerPrefs.SetInt("property" + i * 2, 10);
		StartWithGuidesDone();
		Do("load chooseMenu", "click maleTrainButton");
		Assert.Equal(1000, PlayingData.getMyCoin());
		Assert.Equal("Train", Text("maleTrainWord"));
		// 400 coins is below the 500 a training costs, so the click opens the coin store instead.
		PlayingData.saveMyCoin(400);
		Do("click femaleTrainButton");
		Assert.True(Shown("coinStoreUI"));
		Assert.Equal(0, Stats(1));
		Assert.Equal("Train", Text("femaleTrainWord"));
	}

	[Fact]
	public void ChooseCountryGuideClickIsSavedAndNotShownAgain()
	{
		// With no guide flags saved, the country guide shows on the first visit.
		Example.Start();
		Do("load chooseMenu");
		Assert.True(Shown("chooseCountry"));
		Do("click chooseCountry");
		Assert.True(Shown("chooseCountryHand") && !Shown("chooseCountry"));
		Do("load chooseMenu");
		Assert.False(Shown("chooseCountry"));
	}
}
