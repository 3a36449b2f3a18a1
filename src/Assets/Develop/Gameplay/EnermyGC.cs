/*
 * Pools defeated enemy models by GameObject name so they can be shown again instead of rebuilt.
 * EnemyGC takes a Player out of the enemy factory and the mission list, hides it, parents it under
 * this object and appends it to its name's list. GameObjectHas and GameObjectGet read the same
 * name-keyed cache, and a caller checks the first before calling the second. GameObjectGet
 * reactivates the model, restores its colliders and layer, and rebuilds its logic through
 * Player.InitPlayer.
 */
using System.Collections.Generic;
using UnityEngine;

// 敌人模型的回收与复用
public class EnermyGC : MonoBehaviour
{
	private static EnermyGC instance;
	public static EnermyGC Instance
	{
		get
		{
			// Lazily creates a host object when nothing has registered yet; AddComponent runs
			// Awake at once, which also assigns instance.
			if (instance == null)
				instance = new GameObject("EnermyGC").AddComponent<EnermyGC>();
			return instance;
		}
	}

	public Player m_dEnmeyGameObjec { get; set; }
	/// <summary>
	/// Keyed by GameObject name; each list is used as a stack, so the most recently recycled model
	/// is handed out first.
	/// </summary>
	private Dictionary<string, List<GameObject>> cache = new Dictionary<string, List<GameObject>>();

	void Awake()
	{
		instance = this;
	}

	// 预先加载模型资源
	public void InitData(string config, AnimalType animalType)
	{
		CharacterGenerate.GetInstance().LoadCommonCharacter(config);
	}

	// 回收: 隐藏并按名字缓存, 敌人管理器不再更新它 (取回时重新注册)
	public void EnemyGC(Player player)
	{
		GameCtrl.GetInstance().m_pEnemyFactory.DeletePlayerBase(player.m_player);
		MissionCtrl.GetInstance().noneMissionAnimalPlayers.Remove(player); // 不再被 RecoverNonNpcAndPolice 重新显示
		GameObject go = player.gameObject;
		go.SetActiveRecursively(false);
		// Parenting under the pool object keeps hidden models together and detaches them from
		// their previous parent.
		go.transform.parent = transform;
		if (!cache.ContainsKey(go.name))
			cache[go.name] = new List<GameObject>();
		cache[go.name].Add(go);
	}

	public bool GameObjectHas(string config)
	{
		List<GameObject> list;
		// True only when the name has a list that still holds at least one model; an emptied list
		// stays in the dictionary.
		return cache.TryGetValue(config, out list) && list.Count > 0;
	}

	public GameObject GameObjectGet(string config)
	{
		// Precondition: GameObjectHas(config) returned true. A name never cached throws
		// KeyNotFoundException, and an emptied list makes the next line throw
		// ArgumentOutOfRangeException.
		List<GameObject> list = cache[config];
		GameObject go = list[list.Count - 1];
		list.RemoveAt(list.Count - 1);
		go.SetActiveRecursively(true);
		foreach (Collider box in go.GetComponentsInChildren<Collider>())
		{
			box.enabled = true; // 死时关掉的碰撞盒
			if (box.gameObject.layer == GameCtrl.missionPlayerLayer) box.gameObject.layer = GameCtrl.DefaultLayer; // 当过发任务的人的身体
		}
		Player player = go.GetComponent<Player>();
		if (player != null && player.m_player != null)
			player.InitPlayer(player.m_player.m_dPlayerBaseData.m_dProperty.baseType);
		return go;
	}
}
