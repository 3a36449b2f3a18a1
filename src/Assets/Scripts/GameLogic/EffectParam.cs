/*
 * Bundles how GunParticalEffectsCtrl places an effect: world position, euler rotation, parent, and
 * whether to attach a ColliderParam. ID serves as the mission key when no mission param is given.
 */
using UnityEngine;

// 特效参数: 位置, 朝向, ID, 父节点, 场景点, 是否带触发区
public class EffectParam
{
    public Vector3 position;
    public Vector3 rotation;
    public int ID;
    public Transform parent;
    public ScenePosType scenePosType;
    public bool hasCollider;

    public EffectParam(Vector3 _position, Vector3 _rotation, int _ID, Transform _parent, ScenePosType _scenePosType, bool _hasCollider)
    {
        position = _position;
        rotation = _rotation;
        ID = _ID;
        parent = _parent;
        scenePosType = _scenePosType;
        hasCollider = _hasCollider;
    }
}
