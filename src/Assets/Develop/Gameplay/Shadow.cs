using UnityEngine;

// 脚下的假阴影 (Prefabs/Shadow)
public class Shadow : MonoBehaviour
{
}
