using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's data, kept in PlayerPrefs, and the values that pass from one scene to the next.
/// Team stats use eight indices: even ones are the male team's, odd ones the female team's.
/// </summary>
public class PlayingData
{
	public static string toScene;
	public static string loadingScene="loadingScene";
	public static int levelNumber;
	public static int quickNumber;
	public static bool isButtonSound=true;
	public static List<string> dailyTaskData=new List<string>();

	private const float startCoin=1000;
	private const float startDiamond=10;
	private const int propertyFull=10;
	private static string coinKey="myCoin";
	private static string diamondKey="myDiamond";
	private static string soundsKey="soundsVolume";
	private static string musicKey="musicVolume";
	private static string dailyTaskCountKey="dailyTaskCount";
	private static string propertyKey="property";
	private static string chooseCountryKey="chooseCountry";

	public static float getMyCoin()
	{
		return PlayerPrefs.GetFloat(coinKey,startCoin);
	}

	public static void saveMyCoin(float coin)
	{
		PlayerPrefs.SetFloat(coinKey,coin);
	}

	public static void addMyCoin(float coin)
	{
		saveMyCoin(getMyCoin()+coin);
	}

	public static float getMyDiamond()
	{
		return PlayerPrefs.GetFloat(diamondKey,startDiamond);
	}

	public static void saveMyDiamond(float diamond)
	{
		PlayerPrefs.SetFloat(diamondKey,diamond);
	}

	public static void addMyDiamond(float diamond)
	{
		saveMyDiamond(getMyDiamond()+diamond);
	}

	public static float getSounds()
	{
		return PlayerPrefs.GetFloat(soundsKey,1);
	}

	public static void setSounds(float sounds)
	{
		PlayerPrefs.SetFloat(soundsKey,sounds);
	}

	public static float getMusic()
	{
		return PlayerPrefs.GetFloat(musicKey,1);
	}

	public static void setMusic(float music)
	{
		PlayerPrefs.SetFloat(musicKey,music);
	}

	// The volumes are set while the sliders move and written to the save here.
	public static void saveMusicSound()
	{
		PlayerPrefs.Save();
	}

	public static int getDailyTaskCount(int i)
	{
		return PlayerPrefs.GetInt(dailyTaskCountKey+i,0);
	}

	public static void setDailyTaskCount(int i)
	{
		PlayerPrefs.SetInt(dailyTaskCountKey+i,getDailyTaskCount(i)+1);
	}

	public static void saveDailyTaskCount()
	{
		PlayerPrefs.Save();
	}

	public static void resetDailyTask()
	{
		for(int i=0;i<dailyTaskData.Count;i++)
		{
			PlayerPrefs.SetInt(dailyTaskCountKey+i,0);
		}
	}

	public static int getPropertyNum(int i)
	{
		return PlayerPrefs.GetInt(propertyKey+i,0);
	}

	public static void savePropertyNum(int i,int num)
	{
		PlayerPrefs.SetInt(propertyKey+i,num);
	}

	/// <summary>
	/// The points left before stat i is full, 0 once it is.
	/// </summary>
	public static int toPropertyFullCount(int i)
	{
		return propertyFull-getPropertyNum(i)>0 ? propertyFull-getPropertyNum(i) : 0;
	}

	public static int getChooseCountry()
	{
		return PlayerPrefs.GetInt(chooseCountryKey,-1);
	}
}
