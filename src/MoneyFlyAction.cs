using UnityEngine;

/// <summary>
/// The reward's flight from where it was won to this object, the top bar's total. When it lands the bar
/// shows the new totals. There is no art, so nothing is drawn on the way.
/// </summary>
public class MoneyFlyAction : MonoBehaviour
{
	public static MoneyFlyAction Instance;

	void Awake()
	{
		Instance=this;
	}

	public void addAction(Vector3 position,float speed)
	{
		Invoke("landAction",Vector3.Distance(position,transform.position)/speed);
	}

	void landAction()
	{
		if(MainButtonClick.instance)
		{
			MainButtonClick.instance.updateCoin_Dia();
		}
	}
}
