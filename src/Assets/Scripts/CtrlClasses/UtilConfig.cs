using UnityEngine;
using System.Collections.Generic;

public class UtilConfig
{
	// a horse met in the wild: one of the horse table's kinds
	public static HorseOriData GetWildHorse(RuntimePlatform platform)
	{
		List<int> IDs = HorseLoader.GetHorseKindIDs();
		return HorseLoader.GetHorseOriDataID(IDs[Random.Range(0, IDs.Count)]);
	}
}
