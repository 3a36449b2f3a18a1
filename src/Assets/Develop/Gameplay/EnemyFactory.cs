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

	// 活着且显示着的人物
	public List<PlayerBase> GetActivePlayer()
	{
		List<PlayerBase> list = new List<PlayerBase>();
		foreach (PlayerBase player in players)
		{
			if (player.m_dPlayer != null && player.m_dPlayer.IsActive() && !player.IsDead())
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
		enemy.gameObject.SetActiveRecursively(show);
	}

	public void DeleteEnemyShadow(Transform enemy)
	{
		Player player = enemy.GetComponent<Player>();
		if (player != null && player.Shadow != null)
		{
			Destroy(player.Shadow);
			player.Shadow = null;
		}
	}

	public void MyUpdate()
	{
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
		if (player != null)
			MissionCtrl.GetInstance().ClearEnemy(player);
	}
}
