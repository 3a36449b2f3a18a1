using UnityEngine;

// 射击练习靶子上的碰撞体 (身体或头部), shootTarget 为所属靶子
public class ShootTargetCollider : MonoBehaviour
{
	public GameObject shootTarget;
	public bool isHead = false;
}
