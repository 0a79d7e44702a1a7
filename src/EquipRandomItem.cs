using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Demonstration of InvEquipment's functionality. This script will equip a random item from the database.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// Without equipment, the click does nothing.
		if (equipment == null) return;

		// Only the first database in InvDatabase.list is drawn from.
		List<InvBaseItem> databaseItems = InvDatabase.list[0].items;
		// An empty list returns early, before Random.Range(0, 0).
		if (databaseItems.Count == 0) return;

		// Some item does exist
		int count  = 12;
		// The index runs from 0 to Count-1 and is also used as the item's ID.
		int index  = Random.Range(0, databaseItems.Count);
		InvBaseItem baseItem = databaseItems[index];

		// Give it a random item
		InvGameItem item = new InvGameItem(index, baseItem);

		// Give it a random quality
		item.quality = (InvGameItem.Quality)Random.Range(0, count);

		// Give it a random level within the item's range
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip the item
		equipment.Equip(item);
	}
}
