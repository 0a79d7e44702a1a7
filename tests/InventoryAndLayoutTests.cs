/*
 * Covers the inventory scene's equipment slots and the main menu's widget layout, with sizes
 * computed from the 1280-pixel stub screen.
 */
using UnityEngine;
using Xunit;

public class InventoryAndLayoutTests : Play
{
	[Fact]
	public void InventoryEquipsItsItemsAndTheSlotsSwapTheItemInHand()
	{
		Example.Start();
		Do("load inventory");
		Assert.Null(GameObject.Find("hero").GetComponent<EquipItems>());
		Assert.Matches("^[A-Za-z]+ Sword \\(level [0-9]+\\)$", Text("WeaponSlot/label"));
		Assert.Contains("Helmet", Text("HeadSlot/label"));
		Assert.Equal("", Text("ShieldSlot/label"));
		// Trims the first database's item list before the random equip, and the test then expects
		// that equip to give a shield.
		InvDatabase.list[0].items.RemoveRange(0, 1);
		InvDatabase.list[0].items.RemoveRange(1, 3);
		Do("click equipRandomItem");
		Assert.Contains("Shield", Text("ShieldSlot/label"));
		string sword = Text("WeaponSlot/label");
		// Clicking a filled slot takes its item into the hand and leaves the slot empty.
		Do("click WeaponSlot");
		Assert.Equal("", Text("WeaponSlot/label"));
		// The sword in hand doesn't fit the head slot, so the helmet stays; the weapon slot then
		// takes the sword back.
		Do("click HeadSlot");
		Assert.Contains("Helmet", Text("HeadSlot/label"));
		Do("click WeaponSlot");
		Assert.Equal(sword, Text("WeaponSlot/label"));
	}

	[Fact]
	public void WidgetsScaleToTheScreenAndSpaceTheRowAndTaskRowsFollowThePanel()
	{
		StartWithGuidesDone();
		var first = GameObject.Find("bonusRow/1");
		Assert.Equal(106, first.GetComponent<UISprite>().width);
		Assert.Equal(1280, GameObject.Find("bonusRow").GetComponent<UIWidget>().width);
		// Seven 106-wide sprites leave 1280 - 742 = 538 pixels for 8 gaps of 67 each (integer
		// division); the first centre is at -640 + 67 + 53 = -520.
		Assert.Equal(-640 + (1280 - 7 * 106) / 8 + 53, first.transform.localPosition.x);
		Assert.Equal(588, GameObject.Find("myGrid/10").GetComponent<UISprite>().width);
	}
}
