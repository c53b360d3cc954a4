/*
 * On click, picks a random item from the first database's item list, gives it a random quality and
 * item level, and equips it on the assigned equipment.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Example script showing how to programmatically equip a random item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick()
	{
		if (equipment == null) return;
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;
		const int qualityCount = 12;
		// Integer Random.Range excludes its maximum, so index runs from 0 to Count-1.
		int index = Random.Range(0, items.Count);
		InvBaseItem bi = items[index];
		InvGameItem gi = new InvGameItem(index, bi);
		gi.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
		gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(gi);
	}
}
