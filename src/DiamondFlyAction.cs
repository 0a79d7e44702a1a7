/*
 * The diamond total's landing point, registered in its own static Instance.
 */
using UnityEngine;

public class DiamondFlyAction : MoneyFlyAction
{
	public static new DiamondFlyAction Instance;

	void Awake()
	{
		Instance=this;
	}
}
