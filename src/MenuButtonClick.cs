using UnityEngine;

/// <summary>
/// The choose menu's top bar.
/// </summary>
public class MenuButtonClick : MonoBehaviour
{
	public static MenuButtonClick instance;
	public GameObject coinStoreUI;
	public GameObject diamondStoreUI;

	void Awake()
	{
		instance=this;
	}
}
