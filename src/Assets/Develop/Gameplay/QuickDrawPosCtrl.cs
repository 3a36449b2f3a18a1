/*
 * Scene singleton: on each GameQuickDrawBegin, PlayerBase moves the duel enemy to EnemyStartPos;
 * GetInstance returns null once this is destroyed.
 */
using UnityEngine;

// 拔枪决斗: 敌人出生位置
public class QuickDrawPosCtrl : MonoBehaviour
{
	public Transform EnemyStartPos;

	private static QuickDrawPosCtrl instance;

	public static QuickDrawPosCtrl GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
