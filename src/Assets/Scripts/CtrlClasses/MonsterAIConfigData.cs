/*
 * Per-creature AI settings; ComAICtrl and UI_EnemyHeadBarCtr both branch on whether animalOriData
 * is null.
 */
using UnityEngine;

public class MonsterAIConfigData
{
	public SpawnPoint spawnPointData;
	public MissionSpawnType missionSpawnType;
	public int missionSound;
	public AudioSource ap_source;
	public int dropItemID = -1;
	public AnimalOriData animalOriData;
}
