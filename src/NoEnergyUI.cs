/*
 * Shows the hidden noEnergyUI tree with showNoEnergyUI; the close button, wired in Start, switches
 * it off again.
 */
using UnityEngine;

public class NoEnergyUI : MonoBehaviour
{
	public static NoEnergyUI instance;
	public GameObject noEnergyUI;
	public GameObject closeButton;

	void Awake()
	{
		instance=this;
	}

	void Start()
	{
		UIEventListener.Get(closeButton).onClick=closeButtonClick;
	}

	public void showNoEnergyUI()
	{
		noEnergyUI.SetActiveRecursively(true);
	}

	void closeButtonClick(GameObject button)
	{
		noEnergyUI.SetActiveRecursively(false);
	}
}
