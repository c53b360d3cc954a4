using UnityEngine;

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// With no equipment assigned, the slot shows nothing and Replace hands the offered item
	/// straight back.
	/// </summary>
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Items aren't drawn by equipment slots. Instead items are child game objects.
	/// </summary>

	protected override InvGameItem observedItem { get { return (equipment != null ? equipment.GetItem(slot) : null); } }

	/// <summary>
	/// Try to equip the specified item.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null ? equipment.Replace(slot, item) : item); }
}
