// A small working replacement for NGUI's inventory example classes (not NGUI itself), written from the calls
// of EquipItems, EquipRandomItem and UIEquipmentSlot.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head }
	public string name;
	public Slot slot;
	public int minItemLevel = 1, maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Broken, Worn, Plain, Common, Fine, Good, Sturdy, Rare, Superior, Heroic, Epic, Legendary }
	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Common;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi) { this.id = id; baseItem = bi; }
	public string name { get { return quality + " " + baseItem.name + " (level " + itemLevel + ")"; } }
}

// The scene's item databases; an item's ID is its index in the list.
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake() { list.RemoveAll(db => !db); list.Add(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list) if (id >= 0 && id < db.items.Count) return db.items[id];
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

	// Puts the item into the slot and hands back what was there; an item of another slot is handed back.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem previous = GetItem(slot);
		equipped[slot] = item;
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) { InvGameItem item; return equipped.TryGetValue(slot, out item) ? item : null; }
}

// A click swaps the item in hand with the slot's; the label shows the slot's item.
public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;
	static InvGameItem itemInHand;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick() { itemInHand = Replace(itemInHand); }
	void Update() { label.text = observedItem != null ? observedItem.name : ""; }
}
