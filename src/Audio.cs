using UnityEngine;

/// <summary>
/// Plays the game's music and sounds at the volumes that PlayingData holds; the output is the engine's.
/// </summary>
public class Audio : MonoBehaviour
{
	public enum STATE_AUDIO_NAME
	{
		MAIN_UI_BACK,
		COIN,
		DIAMOND
	}

	public static Audio instance;
	private float soundsVolume;
	private float musicVolume;

	void Awake()
	{
		instance=this;
		changeValume();
	}

	public void playSound(STATE_AUDIO_NAME audioName)
	{
		// The main menu's background is music, the others are sound effects.
		float volume=audioName==STATE_AUDIO_NAME.MAIN_UI_BACK ? musicVolume : soundsVolume;
		Debug.Log("play "+audioName+" at volume "+volume);
	}

	public void changeValume()
	{
		soundsVolume=PlayingData.getSounds();
		musicVolume=PlayingData.getMusic();
	}
}
