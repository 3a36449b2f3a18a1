/*
 * Drop payload that PlayerBase.DropItems fills with a goods ID and count.
 */
using UnityEngine;

// 掉落物: 物品ID和数量
public class DropItemCtrl : MonoBehaviour
{
	public int GoodIDs = -1;
	public int GoodNum;
}
