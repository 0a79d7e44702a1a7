/*
 * Shows one daily task row. resetMessage fills the labels, sets the row's sort-key name and hides
 * the collect button unless progress meets the target and the reward is untaken. Collecting pays
 * coins or diamonds from the label text, records the claim and re-sorts the grid.
 */
using UnityEngine;

public class DailyTaskShow : MonoBehaviour 
{
	public GameObject collectButton;
	public UILabel childName;
	public UILabel dailyTaskShowNumber;
	public UISprite rewardType;
	public UILabel rewardNumber;
	
	private int registNumber;
	
	
	
	private string jinbi="jinbi";
	private string baoshi="baoshi";
	
	private float panelWidthRatio=0.98f;
	private UISprite currentSprite;
	private UIPanel myParentPanel;
	
	

	void Start ()
	{
		// The row sits under a grid under a panel, so the panel is two parents up.
		myParentPanel=transform.parent.parent.GetComponent<UIPanel>();
		currentSprite=GetComponent<UISprite>();
		
		if(collectButton!=null)
		{
			UIEventListener.Get(collectButton).onClick=collectButtonClick;
		}
	}
	
	private void collectButtonClick(GameObject button)
	{
		DailyTaskCT.instance.saveDailyTaskGet(registNumber);
		
		if(rewardType.spriteName==jinbi)
		{
			PlayingData.addMyCoin(float.Parse(rewardNumber.text));
            MoneyFlyAction.Instance.addAction(button.transform.position,50f);
		}
		else
		{
			PlayingData.addMyDiamond(float.Parse(rewardNumber.text));
            DiamondFlyAction.Instance.addAction(button.transform.position,50f);
		}
		
		//reset the prefabs
		gameObject.name=int.Parse(gameObject.name)+20+"";
		// The +20 rename moves a just-claimed row, e.g. "2" to "22", after in-progress rows (10 to
		// 15) but before rows claimed earlier (100 and up).
		collectButton.SetActiveRecursively(false);
		rewardType.gameObject.SetActiveRecursively(false);
		transform.parent.GetComponent<UIGrid>().sorting=UIGrid.Sorting.ByNumber;
		transform.parent.GetComponent<UIGrid>().Reposition();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(currentSprite !=null)
		{
			// Keeps the row at 98% of the panel's clip width; a width of 500 gives 490.
			currentSprite.width=(int)(myParentPanel.baseClipRegion.z * panelWidthRatio);
		}
	}
	
	public void resetMessage(string nameString,string number,string rewardTypeString,string rewardNum,string gameObjName,int registNum)
	{
		childName.text=nameString;
		dailyTaskShowNumber.text=PlayingData.getDailyTaskCount(registNum)+"/"+number;
		rewardNumber.text=rewardNum;
		name=gameObjName;
		
		// Reward type "1" means coins; any other value means diamonds.
		if(rewardTypeString=="1")
		{
			rewardType.spriteName=jinbi;
		}
		else
		{
			rewardType.spriteName=baoshi;
		}
		
		if(PlayingData.getDailyTaskCount(registNum)<int.Parse(number) || DailyTaskCT.isDailyTaskGet[registNum]==1)
		{
			collectButton.SetActiveRecursively(false);
		}
		else
		{
			MainButtonClick.instance.targetPoint.enabled=true;
		}
		
		registNumber=registNum;
	}
}
