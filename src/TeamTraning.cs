/*
 * Runs a paid training action for the male and female teams, each followed by a cooldown of
 * countTime seconds. Start restores each team's training start time and counting flag from
 * PlayerPrefs and binds the buttons. A train click spends coinPay coins, adds one to three points
 * across that team's four stats and saves the current time. Update calls displayTime every frame,
 * which shows an mm:ss countdown on the team's label, or trainWords once the cooldown expires. The
 * click handlers treat that word as the sign that training is available.
 */
using UnityEngine;

public class TeamTraning : MonoBehaviour {
	private const float coinPay=500;
	public static readonly float countTime=1800;
	public static TeamTraning instance;

	public GameObject maleTeamButton;
	public GameObject femaleTeamButton;
	public GameObject chooseMaleTeam;
	public GameObject chooseFemaleTeam;
	public UILabel maleTrainWord;
	public UILabel femaleTrainWord;
	public GameObject maleTrainButton;
	public GameObject femaleTrainButton;
	private long maleCountTime;
	private long femaleCountTime;
	private int isMaleCounting=0;
	private int isFemaleCounting=0;

	public ChooseMenuRoot myChooseMenuRoot;
	private string trainWords="Train";
	private string maleCountTimeKey="maleCountTime";
	private string femaleCountTimeKey="femaleCountTime";
	private string isMaleCountingKey="isMaleTrainCounting";
	private string isFemaleCountingKey="isFemaleTrainCounting";
	// Use this for initialization
	void Awake () {
		instance=this;
	}

	void Start () {
		// Times are stored as strings because PlayerPrefs has no long type. The default of 0 lies
		// far in the past, so a team that never trained shows as ready.
		maleCountTime=long.Parse(PlayerPrefs.GetString(maleCountTimeKey,"0"));
		femaleCountTime=long.Parse(PlayerPrefs.GetString(femaleCountTimeKey,"0"));
		isMaleCounting=PlayerPrefs.GetInt(isMaleCountingKey,0);
		isFemaleCounting=PlayerPrefs.GetInt(isFemaleCountingKey,0);

		if(maleTeamButton!=null)
		{
			UIEventListener.Get(maleTeamButton).onClick=maleTeamButtonClick;
		}
		if(femaleTeamButton!=null)
		{
			UIEventListener.Get(femaleTeamButton).onClick=femaleTeamButtonClick;
		}

		if(maleTrainButton!=null)
		{
			UIEventListener.Get(maleTrainButton).onClick=maleTrainButtonClick;
		}

		if(femaleTrainButton!=null)
		{
			UIEventListener.Get(femaleTrainButton).onClick=femaleTrainButtonClick;
		}
		chooseMaleTeam.SetActiveRecursively(true);
		chooseFemaleTeam.SetActiveRecursively(false);
		if(PlayingData.getChooseCountry()>=0)
			FourProperty.instance.setMyValue(true);
	}


	private void maleTrainButtonClick(GameObject button)
	{
		// The label shows trainWords only after the cooldown has run out, so clicks during the
		// countdown do nothing.
		if(maleTrainWord.text.Equals(trainWords))
		{
			int propertyCount=0;
			for(int i=0;i<4;i++)
				propertyCount+=PlayingData.toPropertyFullCount(i*2);
			if(propertyCount==0)
				return;
			if(PlayingData.getMyCoin()<coinPay)
			{
				// Without enough coins the coin store opens instead and nothing is charged.
				MenuButtonClick.instance.coinStoreUI.SetActiveRecursively(true);
				return;
			}
			PlayingData.saveMyCoin(PlayingData.getMyCoin()-coinPay);
			// Random.Range with int bounds excludes the upper one, so this rolls 1 to 3, capped by
			// propertyCount. For example, a roll of 3 with propertyCount 2 gives 2 points.
			int gainPropertyTmp=Mathf.Min(Random.Range(1,4),propertyCount);
			int[] propertyGetCount={0,0,0,0};
			for(int i=0;i<gainPropertyTmp;i++)
			{
				// Starting from a random stat, this steps to the next one with room left after the
				// points already given. It ends because the gain is capped at the summed count.
				int index=Random.Range(0,4);
				while(PlayingData.toPropertyFullCount(index*2)-propertyGetCount[index]==0)
					index=(index+1)%4;
				propertyGetCount[index]++;
			}
			for(int i=0;i<4;i++)
			{
				if(propertyGetCount[i]!=0)
				{
					FourProperty.instance.showEffect(i,propertyGetCount[i]);
					// Slot i of the effect display maps to saved index i*2 here, and to i*2+1 in
					// the female handler.
					PlayingData.savePropertyNum(i*2,PlayingData.getPropertyNum(i*2)+propertyGetCount[i]);
				}
			}

			FourProperty.instance.setMyValue(true);

			// The start time is in whole seconds. Both the start time and the flag are saved so the
			// cooldown survives a restart.
			maleCountTime=System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond;
			isMaleCounting=1;
			PlayerPrefs.SetString(maleCountTimeKey,maleCountTime.ToString());
			PlayerPrefs.SetInt(isMaleCountingKey,isMaleCounting);
			FlurryMap.flurrySwitch(FlurryMap.flurryState.Train_male,0);
			PlayingData.setDailyTaskCount(4);
			PlayingData.saveDailyTaskCount();
		}
	}
	
	private void femaleTrainButtonClick(GameObject button)
	{
		if(femaleTrainWord.text.Equals(trainWords))
		{
			int propertyCount=0;
			// Female stats use the odd indices 1, 3, 5 and 7. Otherwise this handler works like
			// maleTrainButtonClick.
			for(int i=0;i<4;i++)
				propertyCount+=PlayingData.toPropertyFullCount(i*2+1);
			if(propertyCount==0)
				return;
			if(PlayingData.getMyCoin()<coinPay)
			{
				MenuButtonClick.instance.coinStoreUI.SetActiveRecursively(true);
				return;
			}
			PlayingData.saveMyCoin(PlayingData.getMyCoin()-coinPay);
			int gainPropertyTmp=Mathf.Min(Random.Range(1,4),propertyCount);
			int[] propertyGetCount={0,0,0,0};
			for(int i=0;i<gainPropertyTmp;i++)
			{
				int index=Random.Range(0,4);
				while(PlayingData.toPropertyFullCount(index*2+1)-propertyGetCount[index]==0)
					index=(index+1)%4;
				propertyGetCount[index]++;
			}
			for(int i=0;i<4;i++)
			{
				if(propertyGetCount[i]!=0)
				{
					FourProperty.instance.showEffect(i,propertyGetCount[i]);
					PlayingData.savePropertyNum(i*2+1,PlayingData.getPropertyNum(i*2+1)+propertyGetCount[i]);
				}
			}

			FourProperty.instance.setMyValue(false);

			femaleCountTime=System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond;
			isFemaleCounting=1;
			PlayerPrefs.SetString(femaleCountTimeKey,femaleCountTime.ToString());
			PlayerPrefs.SetInt(isFemaleCountingKey,isFemaleCounting);
			FlurryMap.flurrySwitch(FlurryMap.flurryState.Train_female,0);
			PlayingData.setDailyTaskCount(4);
			PlayingData.saveDailyTaskCount();
		}
	}
	
	public void deleteTrainTime()
	{
		// Ends at most one cooldown per call, the male team's first. Moving the start time back by
		// countTime makes displayTime treat it as expired.
		float dis=countTime-(System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond-maleCountTime);
		if(dis>0)
		{
			maleTrainWord.text=trainWords;
			maleCountTime=System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond-(long)countTime;
			PlayerPrefs.SetString(maleCountTimeKey,""+maleCountTime);
			return;
		}
		dis=countTime-(System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond-femaleCountTime);
		if(dis>0)
		{
			femaleTrainWord.text=trainWords;
			femaleCountTime=System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond-(long)countTime;
			PlayerPrefs.SetString(femaleCountTimeKey,""+femaleCountTime);
			return;
		}
	}

	public bool isCanDeleteTime()
	{
		// Returns false only when both teams are already ready, so there is no cooldown left to
		// end.
		if(maleTrainWord.text.Equals(trainWords) && femaleTrainWord.text.Equals(trainWords))
			return false;
		return true;
	}
	public void maleTeamButtonClick(GameObject button)
	{
		chooseMaleTeam.SetActiveRecursively(true);
		chooseFemaleTeam.SetActiveRecursively(false);
		FourProperty.instance.setMyValue(true);
		myChooseMenuRoot.maleButtonClick(button);
	}
	
	public void femaleTeamButtonClick(GameObject button)
	{
		chooseMaleTeam.SetActiveRecursively(false);
		chooseFemaleTeam.SetActiveRecursively(true);
		FourProperty.instance.setMyValue(false);
		myChooseMenuRoot.femaleButtonClick(button);
	}
	
	// Update is called once per frame
	void Update () {
		displayTime(maleCountTime,maleTrainWord);
		displayTime(femaleCountTime,femaleTrainWord);
		// Once the label shows trainWords again, the saved counting flag is cleared.
		if(isMaleCounting==1 && maleTrainWord.text.Equals(trainWords))
		{
			isMaleCounting=0;
			PlayerPrefs.SetInt(isMaleCountingKey,isMaleCounting);
		}

		if(isFemaleCounting==1 && femaleTrainWord.text.Equals(trainWords))
		{
			isFemaleCounting=0;
			PlayerPrefs.SetInt(isFemaleCountingKey,isFemaleCounting);
		}
	}

	void displayTime(long dataTime,UILabel displayLabel)
	{
		// dis is the number of seconds left. A negative value shows trainWords, while exactly zero
		// still shows 00:00.
		float dis=countTime-(System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond-dataTime);
		if(dis<0)
		{
			displayLabel.text=trainWords;
			return;
		}
		// Example: 125 seconds after the start, dis is 1675, which gives 27 minutes and 55 seconds
		// and the text "27:55". With 5 seconds left it reads "00:05".
		int min=(int)(dis/60);
		int sec=(int)(dis%60);
		string minStr=null;
		// Each part gets a leading zero below 10 so the text keeps the mm:ss shape.
		if(min<10)
		{
			if(sec<10)
			{
				minStr="0"+min+":0"+sec;
			}
			else
			{
				minStr="0"+min+":"+sec;
			}
		}
		else
		{
			if(sec<10)
			{
				minStr=min+":0"+sec;
			}
			else
			{
				minStr=min+":"+sec;
			}
		}
		displayLabel.text=minStr;
	}
}
