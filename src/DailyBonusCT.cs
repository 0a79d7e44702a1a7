/*
 * Runs a seven-day login bonus whose buttons are named by their day number. Start marks each day
 * up to the stored claimed day with its "Done" child and a disabled collider, and shows the
 * "TodayReward" hint at the slot Platform.GetBonusCount gives. A click pays out only for the day
 * one past that count while online, then advances the Platform count, saves the day and marks it
 * done.
 */
using UnityEngine;

public class DailyBonusCT : MonoBehaviour
{
	private static int buttonNum = 7;
	
	
	public GameObject[] bonusButton=new GameObject[buttonNum];
	
	/// <summary>
	/// Highest day number claimed, or -1 for none; with 2 stored, buttons "1" and "2" show Done and
	/// button "3" stays clickable.
	/// </summary>
	private int finishDays;
	
	private string doneName="Done";
	private GameObject[] childDone=new GameObject[buttonNum];
	
	private string todayRewardHint="TodayReward";
	private GameObject[] todayRewardObj=new GameObject[buttonNum];
	
	//----------------------------------------------
	
	private string dailyBonusNumber="dailyBonusNumber";

	void Start ()
	{
		finishDays=PlayerPrefs.GetInt(dailyBonusNumber,-1);
		// A platform count of zero means no day is claimed, so the stored progress is reset to -1.
		if(Platform.GetBonusCount()==0)
		{
			finishDays=-1;
			PlayerPrefs.SetInt(dailyBonusNumber,finishDays);
		}
		
		for (int i=0; i<buttonNum; i++) 
		{
			if(bonusButton[i]!=null)
			{
				UIEventListener.Get (bonusButton[i]).onClick = buttonClick;
			
				Transform[] childs=bonusButton[i].GetComponentsInChildren<Transform>();
				foreach(Transform t in childs)
				{
					if(t.name.Equals(doneName))
					{
						childDone[i]=t.gameObject;
						if(finishDays>=int.Parse(bonusButton[i].name))
						{
							childDone[i].SetActiveRecursively(true);
							bonusButton[i].collider.enabled=false;
						}
						else
						{
							childDone[i].SetActiveRecursively(false);
						}
					}
					else if(t.name.Equals(todayRewardHint))
					{
						todayRewardObj[i]=t.gameObject;
						todayRewardObj[i].active=false;
					}
				}
			}
		}
		
		
		
		if(Application.internetReachability==NetworkReachability.NotReachable)
		{
			for (int i=0; i<buttonNum; i++) 
			{
				bonusButton[i].collider.enabled=false;
				childDone[i].active=true;
			}
		}
		else
		{
			// For example a count of 2 with finishDays 1 gives 3 > 1, so the hint at slot 2 shows
			// and the main menu marker is enabled; this matches day "3" only while slot i holds
			// the button named i+1.
			if(Platform.GetBonusCount()+1>finishDays && Platform.GetBonusCount()!=-1)
			{
				todayRewardObj[Platform.GetBonusCount()].active=true;
				MainButtonClick.instance.targetPoint.enabled=true;
			}
		}
	}
	
	void buttonClick(GameObject button)
	{
		// A click counts only when the button's day equals the platform count plus one; any other
		// day just logs the count.
		if(Application.internetReachability!=NetworkReachability.NotReachable && Platform.GetBonusCount()==int.Parse(button.name)-1)
		{
			if(childDone[int.Parse(button.name)-1].active)
			{
				PlayingData.isButtonSound=false;
				return;
			}
			Platform.SetBonusCount();
			
			PlayerPrefs.SetInt(dailyBonusNumber,int.Parse(button.name));
			
			switch (int.Parse(button.name)) 
			{
				case 1:
				PlayingData.addMyCoin(200);
				MoneyFlyAction.Instance.addAction(button.transform.position,50f);
				break;
				case 2:
				PlayingData.addMyDiamond(30);
				DiamondFlyAction.Instance.addAction(button.transform.position,50f);
				break;
				case 3:
				PlayingData.addMyCoin(500);
				MoneyFlyAction.Instance.addAction(button.transform.position,50f);
				break;
				case 4:
				PlayingData.addMyDiamond(50);
				DiamondFlyAction.Instance.addAction(button.transform.position,50f);
				break;
				case 5:
				PlayingData.addMyCoin(1000);
				MoneyFlyAction.Instance.addAction(button.transform.position,50f);
				break;
				case 6:
				PlayingData.addMyDiamond(100);
				DiamondFlyAction.Instance.addAction(button.transform.position,50f);
				break;
				case 7:
				PlayingData.addMyCoin(2000);
				PlayingData.addMyDiamond(200);
				MoneyFlyAction.Instance.addAction(button.transform.position,50f);
				DiamondFlyAction.Instance.addAction(button.transform.position,50f);
				break;
				default:break;
			}
			childDone[int.Parse(button.name)-1].SetActiveRecursively(true);
		}
		else
		{
			Debug.LogError(Platform.GetBonusCount());
		}
	}



    /// <summary>
    /// Hides every Done marker but leaves stored progress and colliders unchanged.
    /// </summary>
    public void stateSet() {
        for (int i = 0; i < buttonNum; i++) {
            childDone[i].SetActiveRecursively(false);
        }
    }


	void Update () 
	{
	
	}
}
