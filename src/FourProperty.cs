using UnityEngine;

/// <summary>
/// The chosen team's four stats, and the points that the last training added to them.
/// </summary>
public class FourProperty : MonoBehaviour
{
	public static FourProperty instance;
	public UILabel[] propertyLabel=new UILabel[4];
	public UILabel[] effectLabel=new UILabel[4];

	void Awake()
	{
		instance=this;
	}

	public void setMyValue(bool isMale)
	{
		for(int i=0;i<4;i++)
		{
			propertyLabel[i].text=PlayingData.getPropertyNum(isMale ? i*2 : i*2+1)+"";
		}
	}

	public void showEffect(int index,int count)
	{
		effectLabel[index].text="+"+count;
		Invoke("hideEffect",1f);
	}

	void hideEffect()
	{
		for(int i=0;i<4;i++)
		{
			effectLabel[i].text="";
		}
	}
}
