public class TutorialEnemyAIConfigData
{
	public SpawnPoint spawnPointData;
	public TutorialEnemyHeartlineState heartlineState;
	public bool lowHP;
}
