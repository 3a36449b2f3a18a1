/*
 * Holds a reference to the Player made for this enemy and does nothing else.
 */
using UnityEngine;

// 生成中的敌人: 记录生成好的人物
public class EnemyGenerateCtrl : MonoBehaviour
{
	public Player m_dEnmeyGameObjec { get; set; }
}
