/*
 * Holds the scene names and changes screens and scenes. switchToUI turns one object tree off and
 * another on, and either may be null; on the loading scene, Start goes straight on to
 * PlayingData.toScene.
 */
using UnityEngine;

public class SceneSwitch : MonoBehaviour
{
	public static string mainMenu="mainMenu";
	public static string chooseMenu="chooseMenu";
	public static string gameScene="gameScene";

	void Start()
	{
		// The loading scene goes on to the scene that was asked for.
		if(Application.loadedLevelName.Equals(PlayingData.loadingScene))
		{
			switchToScene(PlayingData.toScene);
		}
	}

	public void switchToUI(GameObject hideUI,GameObject showUI)
	{
		if(hideUI!=null)
		{
			hideUI.SetActiveRecursively(false);
		}
		if(showUI!=null)
		{
			showUI.SetActiveRecursively(true);
		}
	}

	public void switchToScene(string sceneName)
	{
		Application.LoadLevel(sceneName);
	}
}
