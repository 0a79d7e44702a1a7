using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example from a clean save and drives it with the player's commands.
public abstract class Play
{
	protected StringWriter output = new StringWriter();
	protected static int today = (int)(DateTime.Now.Ticks / TimeSpan.TicksPerDay);

	protected Play()
	{
		foreach (GameObject root in Engine.roots.ToArray()) UnityEngine.Object.Destroy(root);
		PlayerPrefs.path = Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
		EnergyCT.currentEnergyNum = -1;
		Platform.isLoaded = true;
		Phone.smallAdShowing = false;
		Engine.quit = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Console.SetOut(output);
	}

	protected void StartWithGuidesDone()
	{
		foreach (string guide in new[] { "challengeCT", "firstComeCT", "quickGameCT", "chooseCountryCT" }) PlayerPrefs.SetInt(guide, 1);
		Example.Start();
	}

	protected static void Do(params string[] commands) { foreach (string command in commands) Example.Command(command); }
	protected static bool Shown(string path) { return GameObject.Find(path) != null; }
	protected static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
	protected string Printed { get { return output.ToString(); } }
}
