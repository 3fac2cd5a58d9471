/*
 * On click, picks one item at random from the first database's item list and equips it with a
 * random quality from 0 to 11 and a level within that item's range.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Click on the object to equip a random item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		List<InvBaseItem> items = InvDatabase.list[0].items;
		// An empty list leaves the equipment unchanged.
		if (items.Count == 0) return;

		int maxQuality = 12;

		int index = Random.Range(0, items.Count);
		InvBaseItem bi = items[index];

		InvGameItem item = new InvGameItem(index, bi);
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(item);
	}
}
