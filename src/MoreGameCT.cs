/*
 * Each call to saveClickMoreGame stores 1 under "clickMoreGame" in PlayerPrefs.
 */
using UnityEngine;

public class MoreGameCT : MonoBehaviour
{
	public static MoreGameCT instance;
	private string clickMoreGameKey="clickMoreGame";

	void Awake()
	{
		instance=this;
	}

	public void saveClickMoreGame()
	{
		PlayerPrefs.SetInt(clickMoreGameKey,1);
	}
}
