// 替身：NGUI 示例里的物品库（InvDatabase、InvBaseItem、InvGameItem、InvEquipment）
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public int id;
	public string name;
	public int minItemLevel = 1, maxItemLevel = 50;
}

public class InvGameItem
{
	//12 种品质
	public enum Quality { Junk, Poor, Plain, Common, Sound, Fine, Good, Superior, Rare, Epic, Mythic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Common;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

public class InvDatabase : MonoBehaviour
{
	//场景里的各个物品库
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake()
	{
		list.RemoveAll(database => !database);
		list.Add(this);
	}

	//没有就返回 null
	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase database in list)
		{
			InvBaseItem item = database.items.Find(found => found.id == id);
			if (item != null) return item;
		}
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	public List<InvGameItem> equipped = new List<InvGameItem>();

	public void Equip(InvGameItem item)
	{
		// Only appends; NGUI's InvEquipment puts the item into its base item's slot, replacing and
		// returning the old one.
		equipped.Add(item);
	}
}
