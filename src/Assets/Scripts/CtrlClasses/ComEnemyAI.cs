/*
 * At Start, finds the Player on this object or an ancestor and stores it as owner.
 */
using UnityEngine;

// 挂在敌人头部: 记录所属人物
public class ComEnemyAI : MonoBehaviour
{
	public Player owner { get; set; }

	void Start()
	{
		owner = GetComponentInParent<Player>();
	}
}
