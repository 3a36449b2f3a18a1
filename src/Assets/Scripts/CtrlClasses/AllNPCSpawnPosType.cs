/// <summary>
/// Spawn position kind for NPCs; Mission is its only member.
/// </summary>
public enum AllNPCSpawnPosType
{
    Mission,
}
