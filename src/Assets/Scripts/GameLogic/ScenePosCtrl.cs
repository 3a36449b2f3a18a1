/*
 * Hands out position points found as children of one scene controller by the enum's name. A
 * missing point is created on the spot under that name and kept as a child, so later calls find
 * it. Awake publishes the controller as the static instance, and OnDestroy clears it.
 */
using UnityEngine;

// 场景位置点: 子节点以 ScenePosType 命名; 场景里没摆的点在控制器周围补一个
public class ScenePosCtrl : MonoBehaviour
{
    private static ScenePosCtrl instance;

    public static ScenePosCtrl GetInstance()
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

    public Transform GetScenePos(ScenePosType posType)
    {
        Transform pos = transform.Find(posType.ToString());
        if (pos == null)
        {
            pos = new GameObject(posType.ToString()).transform;
            pos.parent = transform;
            // Created points go round the controller in a spiral: type 2 sits 72 degrees round at
            // distance 18, and the extra 180 degrees of rotation turns it to face the centre.
            pos.localPosition = Quaternion.Euler(0, (int)posType * 36f, 0) * Vector3.forward * (10f + (int)posType * 4f);
            pos.localRotation = Quaternion.Euler(0, (int)posType * 36f + 180f, 0);
        }
        return pos;
    }
}
