using UnityEngine;

/// <summary>
/// 触发区的类型和附加参数 (如 ColliderMissionParam)
/// </summary>
public class ColliderParam : MonoBehaviour
{
    public ColliderType collideType = ColliderType.Null;
    public object extraCollider;
    public float radius = 2f;
}
