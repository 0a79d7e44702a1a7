/*
 * A purchase dialog: a caller registers an action with RegisterConfirmBuy before showing it.
 * Confirm runs that action, refreshes the main menu's totals when that menu exists, and hides the
 * dialog; cancel only hides it.
 */
using UnityEngine;
using System;

public class ConfirmBuyCT : MonoBehaviour
{
	public GameObject confirmButton;
	public GameObject cancelButton;
	private Action confirmBuy;

	void Start()
	{
		UIEventListener.Get(confirmButton).onClick=confirmButtonClick;
		UIEventListener.Get(cancelButton).onClick=cancelButtonClick;
	}

	public void RegisterConfirmBuy(Action callback)
	{
		confirmBuy=callback;
	}

	void confirmButtonClick(GameObject button)
	{
		confirmBuy();
		if(MainButtonClick.instance)
		{
			MainButtonClick.instance.updateCoin_Dia();
		}
		gameObject.SetActiveRecursively(false);
	}

	void cancelButtonClick(GameObject button)
	{
		gameObject.SetActiveRecursively(false);
	}
}
