/*
 * Keeps a static energy pool capped at 15 that regains one point every 300 seconds. This happens
 * while running, with Update adding deltaTime/300, and for time away reported through
 * Platform.offLineTimeEnergy. The value -1 means not yet loaded, so the first Start reads
 * PlayerPrefs and later scenes keep the in-memory value. The plus button sells a refill for
 * diamonds through a confirm dialog, and quitting saves the value and schedules a notification for
 * when energy will be full.
 */
using UnityEngine;

public class EnergyCT : MonoBehaviour 
{
    public static EnergyCT instance;

	public static float maxEnergy=15f;
	//current the data of the energy
	public static float currentEnergyNum=-1f;

	public UISlider energySlider;
	public UILabel energyTimeLabel;
	public UILabel energyNumLabel;
	public GameObject energyPlusButton;
	
	private float oneEnergyTime=5*60;
	
	private static string energyNumKey="energyNumber";
	
	void Awake ()
	{
	}

	void Start ()
	{	
		if(currentEnergyNum==-1)
		{
			currentEnergyNum=PlayerPrefs.GetFloat(energyNumKey,maxEnergy);
		}
		
		if(currentEnergyNum<maxEnergy)
		{
			// For example 900 seconds away gives 3 points, and 14 plus 3 is capped at 15.
			float offLineEnergy=Platform.offLineTimeEnergy/oneEnergyTime;
			currentEnergyNum = currentEnergyNum+offLineEnergy>maxEnergy ? maxEnergy : currentEnergyNum+offLineEnergy;
			Platform.offLineTimeEnergy=0;
		}
		
		
		//maybe in hsh ,there is not we need component
		if(energySlider !=null)
		{
			energySlider.value=currentEnergyNum/maxEnergy;
			energyNumLabel.text=(int)currentEnergyNum+"/"+maxEnergy;
		}
		
		if(energyPlusButton !=null)
		{
			UIEventListener.Get(energyPlusButton).onClick=energyPlusButtonClick;
		}
	}
	
	void Update ()
	{
		updateEnergy();
	}
	
	void updateEnergy()
	{
		//---------
		if(Platform.offLineTimeEnergy!=0)
		{
			//----compute energy
			if (currentEnergyNum<maxEnergy)
			{
				float offLineEnergy=Platform.offLineTimeEnergy/oneEnergyTime;
				currentEnergyNum = currentEnergyNum+offLineEnergy>maxEnergy ? maxEnergy : currentEnergyNum+offLineEnergy;
			}
			Platform.offLineTimeEnergy=0;
		}
		//-----------------
		
		
		//---------
		if(currentEnergyNum<maxEnergy)
		{
			// Example: at 12.4 energy, 2.6 points remain, which is about 780 seconds to full, and
			// 780 % 300 gives a 03:00 countdown to the next point.
			float timeToFull=(maxEnergy-currentEnergyNum)*oneEnergyTime-Time.deltaTime;
			float showTime=timeToFull%oneEnergyTime;
			currentEnergyNum+=(Time.deltaTime/oneEnergyTime);
			
			if(energySlider !=null)
			{
				displayTime(showTime);
			}
		}
		else
		{
			if(energySlider !=null)
			{
				displayTime(0);
			}
		}
	}
	
	void energyPlusButtonClick(GameObject button)
	{
		// The price is the whole missing points plus one: at 12.4 energy it is 2 + 1 = 3 diamonds.
		int tempPrice=(int)(maxEnergy-currentEnergyNum)+1;

		if(maxEnergy-currentEnergyNum==0)
		{
			return;
		}
		
		if(PlayingData.getMyDiamond()<tempPrice)
		{
            if (MainButtonClick.instance) {
                MainButtonClick.instance.diamondStoreUI.SetActiveRecursively(true);

            }

            if (MenuButtonClick.instance) {
                MenuButtonClick.instance.diamondStoreUI.SetActiveRecursively(true);

            }
            return;
		}
		
		if(MainButtonClick.instance)
		{
			MainButtonClick.instance.myConfirmBuyCT.gameObject.SetActiveRecursively(true);
			MainButtonClick.instance.myConfirmBuyCT.RegisterConfirmBuy(buyConfirmFun);
		}
		
		if(ChooseMenuRoot.instance)
		{
			ChooseMenuRoot.instance.myConfirmBuyCT.gameObject.SetActiveRecursively(true);
			ChooseMenuRoot.instance.myConfirmBuyCT.RegisterConfirmBuy(buyConfirmFun);
		}
	}
	
	void buyConfirmFun()
	{
		// The price is computed again at confirm time, so energy regained while the dialog was
		// open lowers it.
		int tempPrice=(int)(maxEnergy-currentEnergyNum)+1;
		
		FlurryMap.flurrySwitch(FlurryMap.flurryState.Store_power_buy);
		
		PlayingData.saveMyDiamond(PlayingData.getMyDiamond()-tempPrice);
		currentEnergyNum=maxEnergy;
		saveEnergyNum();
	}
	
	/// <summary>
	/// Spends only a positive amount that is fully available; the caller must save afterwards.
	/// </summary>
	public static bool useEnergy(float data)
	{
		if(currentEnergyNum>=data && data>0)
		{
			currentEnergyNum-=data;
			return true;
		}
		return false;
	}
	
	public static  bool addOneEnergy(float data)
	{
		// Accepts a gain only if the total stays below max+1, then clamps: 14.5 + 1 is accepted
		// and capped at 15, while 15 + 1 is refused.
		if(currentEnergyNum+data<maxEnergy+1 && data>0)
		{
			currentEnergyNum+=data;
			if(currentEnergyNum>maxEnergy)
			{
				currentEnergyNum=maxEnergy;
			}
			return true;
		}
		return false;
	}
	
	public static void saveEnergyNum()
	{
		PlayerPrefs.SetFloat(energyNumKey,currentEnergyNum);
	}
	
	
	void OnApplicationPause()
	{
		if(currentEnergyNum==-1)
		{
			currentEnergyNum=PlayerPrefs.GetFloat(energyNumKey,maxEnergy);
		}		
			
		saveEnergyNum();
	}
	
	void OnApplicationQuit()
	{
		if(currentEnergyNum==-1)
		{
			currentEnergyNum=PlayerPrefs.GetFloat(energyNumKey,maxEnergy);
		}
		
		saveEnergyNum();
		Platform.cancleNotification_ID(4);
		// The notification delay is in milliseconds: at 12 energy it is 3 × 300 × 1000 = 900000.
		long timeLong=(long) ( (maxEnergy-currentEnergyNum) * oneEnergyTime *1000 );
		Platform.setNotification(0,timeLong);
	}
	
	
	void displayTime(float showTime)
	{
		energySlider.value=currentEnergyNum/maxEnergy;
		energyNumLabel.text=(int)currentEnergyNum+"/"+maxEnergy;
		if(showTime<=0)
		{
			energyTimeLabel.text=string.Empty;
			return;
		}
		
		int minute=(int)(showTime/60);
		int second=(int)(showTime%60);
		string display;
		if(minute<10)
		{
			if(second<10)
			{
				display="0"+minute+":"+"0"+second;
			}
			else
			{
				display="0"+minute+":"+second;
			}
		}
		else
		{
			if(second<10)
			{
				display=minute+":"+"0"+second;
			}
			else
			{
				display=minute+":"+second;
			}
		}
		energyTimeLabel.text=display;
	}
}
