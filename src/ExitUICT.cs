/*
 * Exit dialog handlers: show more games, quit, or close the dialog along with any showing small
 * full-screen ad.
 */
using UnityEngine;

public class ExitUICT : MonoBehaviour 
{

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}
	
	public void moreGameButton()
	{
        Platform.ShowMoreGames();
	}
	
	public void exitGameButton()
	{
		Application.Quit();
	}
	
	public void noExitGameButton()
	{
		if(Platform.IsFullScreenSmallShowing())
		{
			Platform.HideFullScreenSmall();
		}
		gameObject.SetActiveRecursively(false);
	}
}
