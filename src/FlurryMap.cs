/// <summary>
/// The analytics events that the game logs. The difficulty events sit at levelNumber-14, so levelNumber
/// 25 to 28 gives Level_easy to Level_legend.
/// </summary>
public class FlurryMap
{
	public enum flurryState
	{
		Main_more_game,
		Store_power_buy,
		Guide_firstCome,
		Guide_challenge,
		Guide_quickGame,
		Guide_chooseCountry_1,
		Guide_LevelChoose,
		Train_male,
		Train_female,
		Level_easy=11,
		Level_normal,
		Level_difficult,
		Level_legend
	}

	public static void flurrySwitch(flurryState state,int value=0)
	{
		Phone.LogEvent(state+"",value);
	}
}
