/*
 * On click, requests Platform.Billing with the parent object's name parsed as an integer plus
 * five.
 */
using UnityEngine;

public class DiamondCT : MonoBehaviour 
{
	int diamondNumber;

	void Start () 
	{
		diamondNumber=int.Parse(transform.parent.name);
	
		UIEventListener.Get(gameObject).onClick=myDiamondButtonClick;
	}
	

	void Update () 
	{
	
	}
	
	void myDiamondButtonClick(GameObject button)
	{
		Platform.Billing(diamondNumber+5);
	}
}
