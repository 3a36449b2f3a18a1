using UnityEngine;

// 敌人头顶的标记（挂在敌人的脖子上）
public class UI_EnemyHeadBarCtr : MonoBehaviour
{
}
