/*
 * Shows one-time tutorial guides and remembers which ones the player has finished. Start reads
 * every saved flag into the shared static teachState array and then activates the first unfinished
 * guide for the loaded scene. Each public click handler hides its guide, marks it finished both in
 * teachState and in PlayerPrefs, and reports the step through FlurryMap.flurrySwitch.
 */
using UnityEngine;

public class TeachCT : MonoBehaviour {
	/// <summary>
	/// Holds 0 for an unfinished guide and 1 for a finished one, indexed by teachItem. It has eight
	/// slots, but teachItem names only five.
	/// </summary>
	public static int[] teachState = new int[8];
	public enum teachItem {
		challengeCT,
		firstComeCT,
		quickGameCT,
		chooseCountryCT,
		LevelChooseCT
	}
	
	public static TeachCT instance;
	public GameObject challengeCT;

	public GameObject firstComeCT;

	public GameObject quickGameCT;

	public GameObject chooseCountry;
	public GameObject chooseCountryHand;

	public GameObject levelChooseCT;
	public GameObject levelChooseHand;

	// Use this for initialization
	void Awake () {
		instance=this;
	}

	void Start () {
		for(int i=0;i<8;i++)
		{
			// The key is the enum value as text, such as "challengeCT". Indices 5 to 7 have no
			// name in teachItem, so their keys become "5", "6" and "7".
			teachState[i]=PlayerPrefs.GetInt((teachItem)i+"",0);
		}

		if(Application.loadedLevelName.Equals(SceneSwitch.mainMenu) && challengeCT!=null)
		{
			// In the main menu the challenge guide comes first. The quick game guide shows only
			// after the challenge one is finished.
			if(teachState[(int)teachItem.challengeCT]==0)
			{
				challengeCT.SetActiveRecursively(true);
			}
			else if(teachState[(int)teachItem.quickGameCT]==0)
			{
				quickGameCT.SetActiveRecursively(true);
			}
		}
		else if(Application.loadedLevelName.Equals(SceneSwitch.chooseMenu) && chooseCountry!=null )
		{
			if(teachState[(int)teachItem.chooseCountryCT]==0)
			{
				chooseCountry.SetActiveRecursively(true);
			}
		}
	}

	public void quickGameClick()
	{
		FlurryMap.flurrySwitch(FlurryMap.flurryState.Guide_quickGame,0);
		quickGameCT.SetActiveRecursively(false);
		teachState[(int)TeachCT.teachItem.quickGameCT]=1;
		PlayerPrefs.SetInt(TeachCT.teachItem.quickGameCT+"",1);
	}

	public void firstComeClick()
	{
		FlurryMap.flurrySwitch(FlurryMap.flurryState.Guide_firstCome,0);
		FlurryMap.flurrySwitch(FlurryMap.flurryState.Guide_challenge,0);
		firstComeCT.SetActiveRecursively(false);
		// Finishing the first-visit guide also marks the challenge guide finished and shows the
		// challenge guide's object right away.
		challengeCT.SetActiveRecursively(true);
		teachState[(int)TeachCT.teachItem.firstComeCT]=1;
		teachState[(int)TeachCT.teachItem.challengeCT]=1;
		PlayerPrefs.SetInt(TeachCT.teachItem.firstComeCT+"",1);
		PlayerPrefs.SetInt(TeachCT.teachItem.challengeCT+"",1);
	}

	public void chooseCountryClick()
	{
		FlurryMap.flurrySwitch(FlurryMap.flurryState.Guide_chooseCountry_1,0);
		chooseCountry.SetActiveRecursively(false);
		// The hand object is shown only after the country guide closes, and it is not recorded in
		// teachState.
		chooseCountryHand.SetActiveRecursively(true);
		teachState[(int)TeachCT.teachItem.chooseCountryCT]=1;
		PlayerPrefs.SetInt(TeachCT.teachItem.chooseCountryCT+"",1);
	}

	public void levelChooseClick()
	{
		FlurryMap.flurrySwitch(FlurryMap.flurryState.Guide_LevelChoose,0);
		levelChooseCT.SetActiveRecursively(false);
		levelChooseHand.SetActiveRecursively(true);
		teachState[(int)TeachCT.teachItem.LevelChooseCT]=1;
		PlayerPrefs.SetInt(TeachCT.teachItem.LevelChooseCT+"",1);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
