/*
 * Covers the main menu: the opening with totals, volume and music; opening and closing of the
 * popups; the Escape key's order of closing things; the exit dialog; more games; starting a match;
 * and the first-run guides. Each test starts from a clean save, so coins start at 1000, diamonds
 * at 10 and energy at 15.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
	[Fact]
	public void OpeningShowsTotalsVolumesMusicThenHidesTheLoadingScreenAndShowsTheAd()
	{
		PlayerPrefs.SetFloat("musicVolume", 0.25f);
		// With loading not finished, the music, the hiding of the loading screen and the ad only
		// come after the 4-second wait.
		Platform.isLoaded = false;
		Example.Start();
		Assert.Equal("1000", Text("coinNumber"));
		Assert.Equal("10", Text("diamondNumber"));
		Assert.Equal(0.25f, MainButtonClick.instance.musicBackground.value);
		Do("wait 4");
		Assert.Contains("play MAIN_UI_BACK at volume 0.25", Printed);
		Assert.Contains("loading screen hidden", Printed);
		Assert.Contains("small full-screen ad shown", Printed);
	}

	[Fact]
	public void PopupsOpenAndCloseAndTheOptionsReturnSavesTheVolumes()
	{
		StartWithGuidesDone();
		Do("click optionButton", "slide soundsEffect 0.5");
		// Moving the slider doesn't save yet; the volume reaches the file only when the options
		// screen is left.
		Assert.DoesNotContain("soundsVolume", File.ReadAllText(PlayerPrefs.path));
		Do("click optionReturnButton");
		Assert.Contains("soundsVolume\t0.5", File.ReadAllText(PlayerPrefs.path));
		Do("click optionButton", "click creditsButton");
		Assert.True(Shown("creditsUI") && !Shown("shezhiUI"));
		Do("click creditsReturnButton", "click saleButton", "click saleBuyButton");
		Assert.True(Shown("saleUI") && !Shown("creditsUI") && !Shown("wifiLessUI"));
		// Going offline makes the sale's buy button open the no-wifi popup instead.
		Do("offline", "click saleBuyButton");
		Assert.True(Shown("wifiLessUI"));
		Do("click wifiLessReturnButton", "click quickGameButton");
		Assert.True(Shown("tankuangUI") && !Shown("wifiLessUI"));
		Do("click quickReturnButton", "click coinPlusButton");
		Assert.True(Shown("coinStoreUI") && !Shown("tankuangUI"));
		Do("click coinStoreCloseButton", "click diamondPlusButton");
		Assert.True(Shown("diamondStoreUI") && !Shown("coinStoreUI"));
		Do("click diamondStoreCloseButton");
		Assert.False(Shown("diamondStoreUI"));
		// Buying sounds in the stores play at the 0.5 effects volume set earlier.
		Assert.Contains("play COIN at volume 0.5", Printed);
		Assert.Contains("play DIAMOND at volume 0.5", Printed);

		// The target point is lit until the target screen has been visited; after returning from
		// it the point is off.
		Assert.True(GameObject.Find("targetPoint").GetComponent<UISprite>().enabled);
		Do("click targetButton");
		Assert.False(Shown("mainUI") || GameObject.Find("targetButton/targetPoint") != null);
		Do("click targetReturnButton");
		Assert.False(GameObject.Find("targetPoint").GetComponent<UISprite>().enabled);
	}

	[Fact]
	public void EscapeClosesWhatIsOpenInOrderThenOpensTheExitDialogThenQuits()
	{
		StartWithGuidesDone();
		Do("click targetButton", "key escape");
		Assert.True(Shown("mainUI"));
		// Opens six popups in one order; online is restored so the exit dialog can show its ad
		// later.
		Do("click saleButton", "click quickGameButton", "click optionButton", "click coinPlusButton", "click diamondPlusButton", "offline", "click saleBuyButton", "online");
		// Escape closes popups in this fixed order, not in the reverse of opening: the sale popup
		// opened first but closes fifth.
		foreach (string popup in new[] { "wifiLessUI", "coinStoreUI", "diamondStoreUI", "shezhiUI", "saleUI", "tankuangUI" })
		{
			Assert.True(Shown(popup));
			Do("key escape");
			Assert.False(Shown(popup));
		}
		// With nothing open, the first Escape shows the exit dialog with the ad, the second
		// switches to the dialog without it, and the third quits.
		Do("key escape");
		Assert.True(Shown("exitUI/exitHasAd") && !Shown("exitNoAd") && Phone.smallAdShowing);
		Do("key escape");
		Assert.True(Shown("exitUI/exitNoAd") && !Shown("exitHasAd") && !Phone.smallAdShowing);
		Do("key escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void EscapeWaitsForTheGuidesAndOfflineTheExitDialogHasNoAd()
	{
		Example.Start();
		// While the guides are unfinished, Escape opens no exit dialog.
		Do("key escape");
		Assert.False(Shown("exitUI"));
		// Starting again, with the guides done, replaces the scene of the first start.
		StartWithGuidesDone();
		Do("offline", "key escape");
		Assert.True(Shown("exitUI/exitNoAd") && !Shown("exitHasAd"));
		Do("key escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ExitDialogOpensMoreGamesStaysAndExits()
	{
		StartWithGuidesDone();
		Do("key escape", "click exitMoreGameButton");
		Assert.Contains("More Games page opened", Printed);
		Do("click noExitGameButton");
		Assert.False(Shown("exitUI") || Phone.smallAdShowing);
		Do("key escape", "click exitGameButton");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MoreGamesKeepsThatItWasOpenedLogsAndOpens()
	{
		StartWithGuidesDone();
		Do("click moreGameButton");
		Assert.Equal(1, PlayerPrefs.GetInt("clickMoreGame"));
		Assert.Contains("analytics event Main_more_game", Printed);
		Assert.Contains("More Games page opened", Printed);
	}

	[Fact]
	public void MatchSpendsTwoEnergyAndGoesThroughTheLoadingSceneTowardsTheGame()
	{
		StartWithGuidesDone();
		Do("click quickGameButton", "click difficultButton3");
		// Difficulty 3 costs two energy, 15 to 13, and sets level 27 as the match.
		Assert.Equal(13, (int)PlayerPrefs.GetFloat("energyNumber"));
		Assert.Equal(27, PlayingData.levelNumber);
		Assert.Equal(SceneSwitch.gameScene, PlayingData.toScene);
		Assert.Equal(PlayingData.loadingScene, Application.loadedLevelName);
		Assert.Contains("analytics event Level_difficult", Printed);
		// Only registered scenes can load, and the game scene is not one, so the loading scene
		// logs this error and stays.
		Assert.Contains("'gameScene' can't be loaded", Printed);
	}

	[Fact]
	public void MatchUnderTwoEnergyShowsTheNoEnergyPopup()
	{
		// 1.5 is below the two a match costs, so the popup opens and the scene stays on the main
		// menu.
		PlayerPrefs.SetFloat("energyNumber", 1.5f);
		StartWithGuidesDone();
		Do("click quickGameButton", "click easyButton1");
		Assert.True(Shown("noEnergyUI"));
		Assert.Equal(SceneSwitch.mainMenu, Application.loadedLevelName);
		Do("click noEnergyCloseButton");
		Assert.False(Shown("noEnergyUI"));
	}

	[Fact]
	public void ChallengeMarksTheGuidesDoneAndGoesToTheChooseMenu()
	{
		Example.Start();
		Assert.True(Shown("challengeCT"));
		Do("click challengeButton");
		// The challenge click marks the first-visit guide as done too.
		Assert.Equal(1, PlayerPrefs.GetInt("challengeCT"));
		Assert.Equal(1, PlayerPrefs.GetInt("firstComeCT"));
		Assert.Equal(SceneSwitch.chooseMenu, Application.loadedLevelName);
	}

	[Fact]
	public void QuickGameGuideClickIsSavedAndNotShownAgain()
	{
		// Once the challenge guide is done, the quick-game guide is the one shown.
		PlayerPrefs.SetInt("challengeCT", 1);
		Example.Start();
		Assert.True(Shown("quickGameCT"));
		Do("click quickGameCT", "load mainMenu");
		Assert.False(Shown("quickGameCT") || Shown("challengeCT"));
	}
}
