/*
 * Builds the daily task list from the "dailyTask" CSV and keeps per-task claimed flags in
 * PlayerPrefs, clearing them and PlayingData's task progress once more than 24 hours have passed
 * since the stored reset time. Start adds one DailyTaskShow row per CSV row and names it with a
 * sort key: i when the target is met but unclaimed, i+10 while in progress, and i+100 once
 * claimed. The grid's numeric sort then puts ready tasks first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DailyTaskCT : MonoBehaviour
{
	public enum dailyTaskState
	{
		name,
		number,
		rewardType,
		rewardNum,
	}
 
/// <summary>
/// One flag per task, set to 1 once its reward is taken; there are six slots, so the CSV may hold
/// at most six rows.
/// </summary>
public static int[] isDailyTaskGet=new int[6];
 
	public static DailyTaskCT instance;
	
	public GameObject myPrefab;
	public GameObject myGrid;

//-------------------------------------	
	const long dayTimeCount=24*60*60;
	
	private long dailyTaskTimeTip;
	
	private List<string> dailyTaskData=new List<string>();
	
	
	private string timeTipKey="dailyTaskTimeTip";
	private string isDailyTaskKey="dailyTaskGetKey";
	


	void Awake () 
	{
		instance=this;
		
		//every time load the data
		if(PlayingData.dailyTaskData.Count==0)
		{
			PlayingData.dailyTaskData=GamingData.FileCSV("dailyTask");
		}		
		
		//every time load if task have get the reward
		for (int i=0; i<6; i++) 
		{
			isDailyTaskGet[i]=PlayerPrefs.GetInt(isDailyTaskKey+i,0);
		}
		
		//a day reset once
		//record when the task reset
		dailyTaskTimeTip=long.Parse(PlayerPrefs.GetString(timeTipKey,"0"));
		// Times are whole seconds from DateTime ticks, so this measures elapsed time rather than
		// calendar days: a reset saved at 08:00 triggers the next one only after 08:00 the
		// following day.
		if(dailyTaskTimeTip==0 || DateTime.Now.Ticks/TimeSpan.TicksPerSecond-dailyTaskTimeTip>dayTimeCount)
		{
			saveDailyTimeTip();
			PlayingData.resetDailyTask();
			resetDailyTaskGet();
		}
	}
	
	private void saveDailyTimeTip()
	{
		dailyTaskTimeTip=DateTime.Now.Ticks/TimeSpan.TicksPerSecond;
		PlayerPrefs.SetString(timeTipKey,dailyTaskTimeTip+"");
	}
	
	
	void Start ()
	{
		for (int i=0; i<PlayingData.dailyTaskData.Count; i++) 
		{
			string[] tempString=PlayingData.dailyTaskData[i].Split(GlobalDefine.Data_Little_Symbol);
			
			if(isDailyTaskGet[i]==0)
			{
				// Example: task 2 with target 5 and progress 3 gives 5 > 3, so its row is named
				// "12".
				if(int.Parse(tempString[(int)dailyTaskState.number])>PlayingData.getDailyTaskCount(i))
				{
					NGUITools.AddChild(myGrid,myPrefab).GetComponent<DailyTaskShow>().resetMessage(
					tempString[(int)dailyTaskState.name],
					tempString[(int)dailyTaskState.number],
					tempString[(int)dailyTaskState.rewardType],
					tempString[(int)dailyTaskState.rewardNum],
					i+10+"",i);
				}
				else
				{
					NGUITools.AddChild(myGrid,myPrefab).GetComponent<DailyTaskShow>().resetMessage(
					tempString[(int)dailyTaskState.name],
					tempString[(int)dailyTaskState.number],
					tempString[(int)dailyTaskState.rewardType],
					tempString[(int)dailyTaskState.rewardNum],
					i+"",i);
				}
			}
			else
			{
				NGUITools.AddChild(myGrid,myPrefab).GetComponent<DailyTaskShow>().resetMessage(
				tempString[(int)dailyTaskState.name],
				tempString[(int)dailyTaskState.number],
				tempString[(int)dailyTaskState.rewardType],
				tempString[(int)dailyTaskState.rewardNum],
				i+100+"",i);
			}
		}
		
		resetSort();
	}
	
	
	public void resetDailyTaskGet()
	{
		for (int i=0; i<6; i++) 
		{
			isDailyTaskGet[i]=0;
			PlayerPrefs.SetInt(isDailyTaskKey+i,0);
		}
	}
	
	/// <summary>
	/// Writes only the PlayerPrefs flag; isDailyTaskGet picks it up on the next Awake.
	/// </summary>
	public void saveDailyTaskGet(int num)
	{
		PlayerPrefs.SetInt(isDailyTaskKey+num,1);
	}
	
	public void resetSort()
	{
		myGrid.GetComponent<UIGrid>().sorting=UIGrid.Sorting.ByNumber;
		myGrid.GetComponent<UIGrid>().Reposition();
	}
	
	
	void Update ()
	{
	
	}
}
