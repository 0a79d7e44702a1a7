/*
 * Holds the choose menu's confirm dialog and, in a static flag that outlives the scene, the team
 * last picked: true means male.
 */
using UnityEngine;

public class ChooseMenuRoot : MonoBehaviour
{
	public static ChooseMenuRoot instance;
	public static bool isMaleTeam=true;
	public ConfirmBuyCT myConfirmBuyCT;

	void Awake()
	{
		instance=this;
	}

	public void maleButtonClick(GameObject button)
	{
		isMaleTeam=true;
	}

	public void femaleButtonClick(GameObject button)
	{
		isMaleTeam=false;
	}
}
