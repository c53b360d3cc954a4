using UnityEngine;

/// <summary>
/// Put this script on an empty game object in your RPG scene to equip the specified items on startup.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			// An InvEquipment component is added if the object has none.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();
			// The integer Random.Range excludes its maximum, so quality falls in 0 to 11.
			const int qualityCount = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					InvGameItem gi = new InvGameItem(id, bi);
					gi.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
					gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(gi);
				}
				else
				{
					// Unknown IDs are skipped, so the remaining items are still equipped.
					Debug.LogWarning("Can't resolve the item ID of " + id);
				}
			}
		}

		// This script should only be used once
		Destroy(this);
	}
}
