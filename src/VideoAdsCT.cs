using UnityEngine;

public class VideoAdsCT : MonoBehaviour {
	public static VideoAdsCT instance;
	public GameObject rewardShowUI;
	public GameObject diamondUI;
	public TweenScale myTween;
	private BoxCollider myBoxCollider;
	private UISprite mySprite;
	private string noneBack="nengliangtiao_beijing";
	private string showBack="shipingguanggao_beijing";

	void Awake()
	{
	}

	// Use this for initialization
	void Start () {
		if(Platform.setVideoNone)
		{
			gameObject.SetActiveRecursively(false);
		}
		UIEventListener.Get(gameObject).onClick=showVideoButtonClick;
		myBoxCollider=GetComponent<BoxCollider>();
		mySprite=GetComponent<UISprite>();
#if !UNITY_EDITOR
		if(Platform.videoCanShow && Application.internetReachability>0)
#endif
#if UNITY_EDITOR
		if(Platform.videoCanShow)
#endif
		{
			mySprite.spriteName=showBack;
			myBoxCollider.enabled=true;
			myTween.enabled=true;
		}
		else
		{
			mySprite.spriteName=noneBack;
			myBoxCollider.enabled=false;
		}
	}


	// Update is called once per frame
	void Update () {
		if(Platform.videoClose)
		{
			showRewardUI();
			Platform.videoClose=false;
		}
		if(Platform.videoCanShow && !myBoxCollider.enabled)
		{
			setShowBack();
		}
	}

	public void setNoneBack()
	{
		mySprite.spriteName=noneBack;
		myBoxCollider.enabled=false;
		myTween.enabled=false;
		myTween.transform.localScale=Vector3.one;
		myTween.ResetToBeginning();
	}

	public void setShowBack()
	{
		mySprite.spriteName=showBack;
		myBoxCollider.enabled=true;
		myTween.enabled=true;
	}

	private void showVideoButtonClick(GameObject button)
	{
		Platform.showVideoAds();
	}

	public void showRewardUI()
	{
		rewardShowUI.SetActiveRecursively(true);
		setNoneBack();
	}

	public void closeRewardUI()
	{
		PlayingData.addMyDiamond(1);
		DiamondFlyAction.Instance.addAction(diamondUI.transform.position,50);
		rewardShowUI.SetActiveRecursively(false);
	}
}
