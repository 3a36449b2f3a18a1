/*
 * Keeps the scene's list of AI characters and updates them through MyUpdate, which runs only when
 * called and is not Unity's Update. Instance creates a host GameObject if none exists, and Awake
 * points Instance at the component placed in the scene. Registration ignores duplicates, and
 * ClearLater hands a character to MissionCtrl.ClearEnemy after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 场景中所有AI人物的注册与每帧更新
public class EnemyFactory : MonoBehaviour
{
	private static EnemyFactory instance;
	public static EnemyFactory Instance
	{
		get
		{
			if (instance == null)
				instance = new GameObject("EnemyFactory").AddComponent<EnemyFactory>();
			return instance;
		}
	}

	public bool m_IsShowPlayerSkin = true;
	private List<PlayerBase> players = new List<PlayerBase>();

	void Awake()
	{
		instance = this;
	}

	public void RegisterPlayerBase(PlayerBase player)
	{
		if (!players.Contains(player))
			players.Add(player);
	}

	public void DeletePlayerBase(PlayerBase player)
	{
		players.Remove(player);
	}

	public bool ContainPlayerBase(PlayerBase player)
	{
		return players.Contains(player);
	}

	// 活着且显示着的人物; 发任务的人和要找/带回的人 (任务生成的人, 没有动物表的行) 不是敌人
	public List<PlayerBase> GetActivePlayer()
	{
		List<PlayerBase> list = new List<PlayerBase>();
		MissionCtrl mission = MissionCtrl.GetInstance();
		foreach (PlayerBase player in players)
		{
			Player p = player.m_dPlayer;
			// Keeps active, living characters that are neither a mission main or branch player,
			// nor a non-mission animal-list player without an animal row.
			if (p != null && p.IsActive() && !player.IsDead() && !mission.missionMainPlayer.ContainsValue(p) && !mission.missionBranchPlayers.ContainsValue(p)
				&& !(mission.noneMissionAnimalPlayers.Contains(p) && p.m_dAIConfigData.animalOriData == null))
				list.Add(player);
		}
		return list;
	}

	public bool GetIsHidingPLayer()
	{
		return !m_IsShowPlayerSkin;
	}

	public void SetEnemyParent(Transform enemy, bool show)
	{
		enemy.parent = transform;
		// Reparents the character under the factory and sets its whole hierarchy active or
		// inactive to match show.
		enemy.gameObject.SetActiveRecursively(show);
	}

	public void DeleteEnemyShadow(Transform enemy)
	{
		Player player = enemy.GetComponent<Player>();
		// The reference is nulled after Destroy, so a second call does nothing.
		if (player != null && player.Shadow != null)
		{
			Destroy(player.Shadow);
			player.Shadow = null;
		}
	}

	public void MyUpdate()
	{
		// Loops over a copy, so removals during the loop do not break it. Each entry's PlayerBase
		// updates before its Player.
		foreach (PlayerBase player in players.ToArray())
		{
			if (player.m_dPlayer == null)
			{
				players.Remove(player);
				continue;
			}
			player.MyUpdate();
			player.m_dPlayer.MyUpdate();
		}
	}

	// 死亡的人物过一会儿回收
	public void ClearLater(Player player, float time)
	{
		StartCoroutine(ClearEnemy(player, time));
	}

	IEnumerator ClearEnemy(Player player, float time)
	{
		yield return new WaitForSeconds(time);
		// A Player destroyed during the wait compares equal to null in Unity, so clearing is
		// skipped.
		if (player != null)
			MissionCtrl.GetInstance().ClearEnemy(player);
	}
}
