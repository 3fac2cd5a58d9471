/*
 * Equips the listed database items onto this object's InvEquipment when the scene starts, each
 * with a random quality and a level within its range, then removes this script so it runs only
 * once.
 */
using UnityEngine;

/// <summary>
/// Equip the specified items when this script starts, then remove this script.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour {

	public int[] itemIDs;

	void Start ()
	{
		// With no IDs the equipment component is never looked up or added, but the script still
		// destroys itself below.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();

			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id);
				
				if (bi != null)
				{
					InvGameItem item = new InvGameItem(id, bi);
					// Random.Range with int bounds excludes the maximum, so quality falls between
					// 0 and 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					equipment.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		Destroy(this);
	}
}
