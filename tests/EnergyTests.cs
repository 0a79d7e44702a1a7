using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Covers energy: regrowth of one point every five minutes, refilling with diamonds, and regrowth
/// for the time the game was closed. The last test runs the built game as its own process, with its
/// save file chosen through the PLAYERPREFS variable.
/// </summary>
public class EnergyTests : Play
{
	[Fact]
	public void EnergyGrowsEveryFiveMinutesAndTheRefillCostsTheMissingPlusOne()
	{
		PlayerPrefs.SetFloat("energyNumber", 10);
		StartWithGuidesDone();
		Assert.Equal("10/15", Text("energyNumLabel"));
		// With energy below the cap of 15, the countdown to the next point starts just under five
		// minutes.
		Assert.StartsWith("04:5", Text("energyTimeLabel"));
		Do("wait 300");
		Assert.Equal("11/15", Text("energyNumLabel"));
		Do("click energyPlusButton", "click confirmButton");
		Assert.Equal("6", Text("diamondNumber"));
		Assert.Equal("15/15", Text("energyNumLabel"));
		Assert.Equal(15, PlayerPrefs.GetFloat("energyNumber"));
		Do("quit");
		// Quitting at full energy prints a notification set with a delay of 0 seconds.
		Assert.Contains("notification 0 set for 0 s", Printed);
		// From 15, spending 2 leaves 13, so 14 can't be spent; adding 1 then gives 14, and adding
		// 2 more would pass 15.
		Assert.True(EnergyCT.useEnergy(2) && !EnergyCT.useEnergy(14) && EnergyCT.addOneEnergy(1) && !EnergyCT.addOneEnergy(2));
	}

	[Fact]
	public void RefillShortOfDiamondsOpensTheStoreAndCancelSpendsNothing()
	{
		// At 3, refilling needs more than the 10 diamonds of a clean save, so the store opens and
		// no confirm dialog appears.
		PlayerPrefs.SetFloat("energyNumber", 3);
		StartWithGuidesDone();
		Do("click energyPlusButton");
		Assert.True(Shown("diamondStoreUI") && !Shown("myConfirmBuyCT"));
		PlayerPrefs.SetFloat("myDiamond", 20);
		Do("click energyPlusButton", "click cancelButton");
		Assert.False(Shown("myConfirmBuyCT"));
		Assert.Equal(20, PlayingData.getMyDiamond());
		Assert.Equal("3/15", Text("energyNumLabel"));
	}

	[Fact]
	public void EnergyRegrowsForTheTimeAwayAfterARestart()
	{
		string prefs = Path.GetTempFileName();
		// The saved quit time is 600 seconds ago, so two five-minute points should regrow: 10
		// becomes 12.
		File.WriteAllText(prefs, "energyNumber\t10\nplatformQuitTime\t" + (DateTime.Now.Ticks / TimeSpan.TicksPerSecond - 600) + "\n");
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["PLAYERPREFS"] = prefs;
		using (Process game = Process.Start(start))
		{
			game.StandardInput.WriteLine("look");
			// Closing the input ends the command list after look, which prints each label's text.
			game.StandardInput.Close();
			Assert.Contains("energyNumLabel \"12/15\"", game.StandardOutput.ReadToEnd());
		}
		// The regrown value is also written back to the save file.
		Assert.Contains("energyNumber\t12", File.ReadAllText(prefs));
	}
}
