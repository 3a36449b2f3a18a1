using System.Collections.Generic;

/// <summary>
/// One row: scene, count range, whether it appears during a task, and the must and optional NPC
/// IDs.
/// </summary>
public class NonTaskNonPermanentNpcOriData
{
	public int ID;
	public GameScenes appearScene;
	public bool appearWhenTasking;
	public int min_num;
	public int max_num;
	public List<int> npc_must_IDs;
	public List<int> npc_optional_IDs;
}
