using UnityEngine;

// 可收集的箱子/酒瓶, 记录收集物ID
public class ColliderCollectable : MonoBehaviour
{
	public int ID = -1;
}
