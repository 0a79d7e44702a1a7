using UnityEngine;

/// <summary>
/// Slot intended to house equipment items.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Without equipment, the slot observes nothing and Replace hands the item back unchanged.
	/// </summary>
	public InvEquipment equipment;
	/// <summary>
	/// This is the equipment slot that this UI slot reads and replaces.
	/// </summary>
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Report the item in the appropriate equipment slot.
	/// </summary>

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }
	
	/// <summary>
	/// Equip the item.
	/// </summary>
	
	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
