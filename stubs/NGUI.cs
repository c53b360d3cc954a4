// A small working replacement for the NGUI library, written from its callers in src/, the example
// and the tests: click listeners, labels, and the equipment system's items, databases and slots.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public Action<GameObject> onClick;

	public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();

	void OnClick() => onClick?.Invoke(gameObject);
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) => go.SetActive(state);

	// Unlike the integer Random.Range, the maximum is included.
	public static int RandomRange(int min, int max) => UnityEngine.Random.Range(min, max + 1);
}

public class UILabel : MonoBehaviour { public string text = ""; }

public class InvBaseItem
{
	public enum Slot { Weapon, Shield, Body }

	public int id, minItemLevel, maxItemLevel;
	public string name;
	public Slot slot;
}

public class InvGameItem
{
	public enum Quality { Junk, Poor, Plain, Common, Fine, Good, Sturdy, Superior, Rare, Exquisite, Epic, Legendary }

	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	// The base item itself is held, so the id is not looked up again.
	public InvGameItem(int id, InvBaseItem bi) { baseItem = bi; }
}

public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake() => list.Add(this);

	public static InvBaseItem FindByID(int id) => list.SelectMany(db => db.items).FirstOrDefault(bi => bi.id == id);
}

public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public void Equip(InvGameItem item) => Replace(item.baseItem.slot, item);
	public InvGameItem GetItem(InvBaseItem.Slot slot) => items.GetValueOrDefault(slot);

	// Puts the item into the slot and hands back the one it held; an item of another slot is handed back.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem held = GetItem(slot);
		items[slot] = item;
		return held;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	// The one item held by the cursor.
	public static InvGameItem draggedItem;
	public UILabel label;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	protected void OnClick() => draggedItem = Replace(draggedItem);
	protected void Update() => label.text = observedItem != null ? observedItem.baseItem.name : "";
}
