using UnityEngine;

/// <summary>
/// This script is merely a demonstration of InvEquipment functionality.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// Item IDs are hard-coded for simplicity sake.
	/// </summary>

	public int[] itemIDs;

	void Start ()
	{
		// With no IDs nothing is equipped, but the script still removes itself.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// Quality is drawn from 0 to 11, because the top value is excluded.
			int count = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					// Create a new item instance
					InvGameItem item = new InvGameItem(id, bi);

					// Give it a random quality
					item.quality = (InvGameItem.Quality)Random.Range(0, count);

					// Give it a random level within the item's range
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);

					// Equip the item
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		// This is one-shot: the component removes itself after equipping.
		Destroy(this);
	}
}
