/*
 * Drives the main menu. Start shows coin and diamond counts, binds each assigned button to its
 * handler, loads the volume sliders and registers for the exit ad closing. Update turns the Escape
 * key into a back action that closes the topmost open panel in a fixed order and finally opens the
 * exit dialog. LateUpdate hides the fake loading screen once, and the difficulty buttons spend
 * energy before loading the game.
 */
using UnityEngine;

public class MainButtonClick : MonoBehaviour 
{
	public static MainButtonClick instance;

	public GameObject mainUI;
	public GameObject shezhiUI;
	public GameObject tankuangUI;
	public GameObject targetUI;
	public SceneSwitch sceneswitch;
	

	
	public GameObject coinStoreUI;
	public GameObject diamondStoreUI;
	
	public GameObject optionButton;
	public GameObject saleButton;
	public GameObject moreGameButton;
	public GameObject quickGameButton;
	public GameObject challengeButton;
	public GameObject targetButton;
	public GameObject targetReturnButton;
	public GameObject coinPlusButton;
	public GameObject diamondPlusButton;
	public GameObject optionReturnButton;
	public GameObject creditsButton;
    public GameObject creditsUI;	
	public GameObject saleUI;
	public GameObject exitUI;
	
	public GameObject exitHasAd;
	public GameObject exitNoAd;
	
	public GameObject wifiLessUI;
	
	public GameObject easyButton;
	public GameObject normalButton;
	public GameObject difficultButton;
	public GameObject legendButton;
	
	public UISlider soundsEffect;
	public UISlider musicBackground;

	public UILabel coinNumber;
	public UILabel diamondNumber;
	
	public UISprite targetPoint;
	
	public ConfirmBuyCT myConfirmBuyCT;
	

	void Awake () 
	{
		// Other scripts reach the menu through this, e.g. to enable targetPoint or open the
		// diamond store.
		instance=this;
	}
	
	void Start ()
	{
	    coinNumber.text=PlayingData.getMyCoin()+"";
		diamondNumber.text=PlayingData.getMyDiamond()+"";
		
		// Each binding is skipped when its field is unassigned, so the script works on menus that
		// lack some buttons.
		if(optionButton!=null)
		{
			UIEventListener.Get (optionButton).onClick = optionButtonClick;
		}
		
		if(saleButton !=null)
		{
			UIEventListener.Get(saleButton).onClick=saleButtonClick;
		}
		
		if(moreGameButton!=null)
		{
			UIEventListener.Get (moreGameButton).onClick = moreGameButtonClick;
		}
		
		if(quickGameButton!=null)
		{
			UIEventListener.Get (quickGameButton).onClick = quickButtonClick;
		}
		
		if(challengeButton!=null)
		{
			UIEventListener.Get (challengeButton).onClick = challengeButtonClick;
		}
		
		if(targetButton != null)
		{
			UIEventListener.Get(targetButton).onClick=targetButtonClick;
		}
		
		if(targetReturnButton!=null)
		{
			UIEventListener.Get(targetReturnButton).onClick=targetReturnButtonClick;
		}
		
		if(coinPlusButton!=null)
		{
			UIEventListener.Get (coinPlusButton).onClick = coinPlusButtonClick;
		}
		
		if(diamondPlusButton!=null)
		{
			UIEventListener.Get(diamondPlusButton).onClick=diamondPlusButtonClick;
		}
		
		if(easyButton!=null)
		{
			UIEventListener.Get(easyButton).onClick=toPlaySence;
		}
		if(normalButton!=null)
		{
			UIEventListener.Get(normalButton).onClick=toPlaySence;
		}
		if(difficultButton!=null)
		{
			UIEventListener.Get(difficultButton).onClick=toPlaySence;
		}
		if(legendButton!=null)
		{
			UIEventListener.Get(legendButton).onClick=toPlaySence;
		}
		
		if(optionReturnButton!=null)
		{
			UIEventListener.Get(optionReturnButton).onClick=optionButtonReturn;
		}
		
		if(creditsButton !=null)
		{
			UIEventListener.Get(creditsButton).onClick=creditsButtonClick;
		}
		
		if(Audio.instance )
		{
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.MAIN_UI_BACK);
		}
		
		soundsEffect.value=PlayingData.getSounds();
		musicBackground.value=PlayingData.getMusic();
		
		//--------reset unitySurface
		Platform.Instance.RegisterFullScreenExitClosedListener(closeHasAdUI);
	}
	
	public void updateCoin_Dia()
	{
	    coinNumber.text=PlayingData.getMyCoin()+"";
		diamondNumber.text=PlayingData.getMyDiamond()+"";
	}
	
	/// <summary>
	/// Registered in Start for the exit ad closing; it swaps the exit dialog to its no-ad form so
	/// the next Escape quits.
	/// </summary>
	void closeHasAdUI()
	{
		if(exitHasAd.active)
		{
			exitHasAd.SetActiveRecursively(false);
			exitNoAd.SetActiveRecursively(true);
		}
	}
	
	void Update () 
	{
		//----boxUI not active
		if(TeachCT.instance.challengeCT.active || TeachCT.instance.firstComeCT.active || TeachCT.instance.quickGameCT.active 
			)
		{
			// While any tutorial panel is active, Escape is ignored here.
			return;
		}
		if(Input.GetKeyUp(KeyCode.Escape))
		{	
			// A small ad over the menu is closed first, except when it belongs to the exit dialog.
			if(Platform.IsFullScreenSmallShowing() && !exitHasAd.active)
			{
				Platform.HideFullScreenSmall();
		    }
			else
			if(wifiLessUI.active)
			{
				wifiLessReturn();
			}
			else
			if(coinStoreUI.active)
			{
				coinStoreClose();
			}
			else
			if(diamondStoreUI.active)
			{
				diamondStoreClose();
			}
			else
			if(!mainUI.active)
			{
				// mainUI is hidden while the target screen shows, so Escape returns to the menu;
				// because this check comes before the credits and settings checks, those panels
				// are only closed from the main screen.
				sceneswitch.switchToUI(null,mainUI);
			}
			else
			if(creditsUI.active)
			{
				creditsReturnButton();
			}
			else
			if(shezhiUI.active)
			{
				shezhiUI.SetActiveRecursively(false);
			}
			else
			if(saleUI.active)
			{
				saleUI.SetActiveRecursively(false);
			}
			else
			if(tankuangUI.active)
			{
				tankuangUI.SetActiveRecursively(false);
			}
			else
			if(exitHasAd.active)
			{
				Platform.HideFullScreenSmall();
				exitHasAd.SetActiveRecursively(false);
				exitNoAd.SetActiveRecursively(true);
			}
			else
			if(exitNoAd.active)
			{
				Application.Quit();
			}
			else
			{
				// Only one exit variant is left active, chosen by whether a small ad is ready.
				// With an ad, exit takes three presses: open the dialog with the ad, drop to the
				// no-ad dialog, then quit. Without one it takes two.
				exitUI.SetActiveRecursively(true);
				if(Platform.IsFullScreenSmallReady())
				{
					Platform.ShowFullScreenExitSmall();
					exitNoAd.SetActiveRecursively(false);
				}
				else
				{
					exitHasAd.SetActiveRecursively(false);
				}
			}
		}
	}
	
	void LateUpdate()
	{
		// Runs once: setting isLoaded stops later frames, and the fake loading screen is hidden
		// half a second later.
		if(Platform.GetTimeLeft()<0 && !Platform.isLoaded)
		{
			Invoke("hideFakeLoading",0.5f);
			
			//-----
			//---show the unity full screen
			if(Platform.IsFullScreenSmallReady())
			{
				Platform.ShowFullScreenSmall();
			}
			//--------
			Platform.isLoaded=true;
		}
	}
	
	void hideFakeLoading()
	{
		Platform.HideFakeLoading();
	}
	
	public void wifiLessReturn()
	{
		wifiLessUI.SetActiveRecursively(false);
	}
	#region Menu buttons
	
	void saleButtonClick(GameObject button)
	{
		saleUI.SetActiveRecursively(true);
	}
	
	public void creditsReturnButton()
	{
		creditsUI.SetActiveRecursively(false);
	}
	
	void creditsButtonClick(GameObject button)
	{
		shezhiUI.SetActiveRecursively(false);
		creditsUI.SetActiveRecursively(true);
	}
	
	void moreGameButtonClick(GameObject button)
	{
	    MoreGameCT.instance.saveClickMoreGame();

        FlurryMap.flurrySwitch(FlurryMap.flurryState.Main_more_game);
        Platform.ShowMoreGames();
	}
	
	void coinPlusButtonClick(GameObject button)
	{
		if(Audio.instance)
		{
		     Audio.instance.playSound(Audio.STATE_AUDIO_NAME.COIN);
		}
	    
		coinStoreUI.SetActiveRecursively(true);
	}
	
	public void coinStoreClose()
	{
		coinStoreUI.SetActiveRecursively(false);
	}
	
	void diamondPlusButtonClick(GameObject button)
	{
		if(Audio.instance)
		{
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.DIAMOND);
		}
	    diamondStoreUI.SetActiveRecursively(true);
	}
	
	public void diamondStoreClose()
	{
		diamondStoreUI.SetActiveRecursively(false);
	}
	
	void targetReturnButtonClick(GameObject button)
	{
		sceneswitch.switchToUI(null,mainUI);
	}

	void challengeButtonClick(GameObject button)
	{
		//--firstCome
		if(TeachCT.teachState[0]==0)
		{
			// While tutorial state 0 is still 0, TeachCT's first-visit step runs before switching.
			TeachCT.instance.firstComeClick();
		}
		
		// The destination is stored in PlayingData.toScene before switching to the loading scene.
		PlayingData.toScene=SceneSwitch.chooseMenu;
		sceneswitch.switchToScene(PlayingData.loadingScene);
	}
	
	void targetButtonClick(GameObject button)
	{
		sceneswitch.switchToUI(mainUI,null);
		// Opening the target screen clears the marker that DailyBonusCT and DailyTaskShow switch
		// on.
		targetPoint.enabled=false;
	}
	
	public void showWifiLessUI()
	{
		if(Application.internetReachability==NetworkReachability.NotReachable)
		{
			wifiLessUI.SetActiveRecursively(true);
		}
	}

	void optionButtonClick(GameObject button)
	{
		shezhiUI.SetActiveRecursively(true);
	}
	
	void optionButtonReturn(GameObject button)
	{
		PlayingData.saveMusicSound();
		shezhiUI.SetActiveRecursively(false);
	}
	
	void quickButtonClick(GameObject button)
	{
		tankuangUI.SetActiveRecursively(true);
	}
	
	public void qucikButtonReturn()
	{
		tankuangUI.SetActiveRecursively(false);
	}
	
	public void toPlaySence(GameObject button)
	{	
		string objName=button.name;
		float useData=2.0f;
		
		// Each difficulty costs 2 energy, which is saved at once before the scene loads.
		if(EnergyCT.useEnergy(useData) )
		{	
			EnergyCT.saveEnergyNum();
			// The level is the button name's last digit plus 24, so a name ending in '2' gives
			// level 26 and Flurry state 26 - 14 = 12; quickNumber is 0 to 24 because the int
			// Random.Range excludes its maximum.
			PlayingData.levelNumber=(objName[objName.Length-1] -'0'+24);
			PlayingData.quickNumber=Random.Range(0,25);
			PlayingData.toScene=SceneSwitch.gameScene;
			Application.LoadLevel(PlayingData.loadingScene);
			FlurryMap.flurrySwitch((FlurryMap.flurryState)(PlayingData.levelNumber-14));
		}
		else
		{	
			NoEnergyUI.instance.showNoEnergyUI();
		}
	}
	
	public void onChangeSound()
	{
		// The slider value goes to PlayingData on every change, while saveMusicSound runs only
		// when leaving settings.
		PlayingData.setSounds(soundsEffect.value);
		if(Audio.instance)
		{
		    Audio.instance.changeValume();
		}
	}
	
	public void onChangeMusic()
	{
		PlayingData.setMusic(musicBackground.value);
		if(Audio.instance)
		{
		    Audio.instance.changeValume();
		}
	}	

	#endregion
	
}
