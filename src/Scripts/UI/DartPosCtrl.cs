/*
 * Awake publishes this object through GetInstance and OnDestroy clears it, so the dart camera and
 * board are reachable only while it lives.
 */
using UnityEngine;

// 飞镖: 镖盘相机与镖盘 (镖盘局部坐标 xy 平面, 半径 1)
public class DartPosCtrl : MonoBehaviour
{
    public Camera CamDart;
    public Transform DartBoard;

    private static DartPosCtrl instance;

    public static DartPosCtrl GetInstance()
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
