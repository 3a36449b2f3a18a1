/*
 * Lazily created singleton that tracks spawned effect GameObjects per Effects kind, each tagged
 * with a mission ID. PlayEffect builds an empty GameObject at the given parent, position and
 * rotation, optionally adds a ColliderParam whose type follows the effect kind, and records it.
 * Every lookup goes through GetList, which first drops entries whose GameObject is already
 * destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

// 场景特效 (任务点, 目的地...) 的生成, 隐藏与删除; 带触发区的特效挂 ColliderParam
public class GunParticalEffectsCtrl
{
    private static GunParticalEffectsCtrl instance;
    /// <summary>
    /// The static instance outlives scene loads; entries whose objects were destroyed with a scene
    /// are dropped by GetList.
    /// </summary>
    public static GunParticalEffectsCtrl GetInstance()
    {
        if (instance == null)
            instance = new GunParticalEffectsCtrl();
        return instance;
    }

    class EffectItem
    {
        public GameObject go;
        public int missionID;
    }

    private Dictionary<Effects, List<EffectItem>> effects = new Dictionary<Effects, List<EffectItem>>();

    List<EffectItem> GetList(Effects effect)
    {
        if (!effects.ContainsKey(effect))
            effects[effect] = new List<EffectItem>();
        List<EffectItem> list = effects[effect];
        // Unity's overloaded == treats destroyed objects as null, so this removes their entries.
        list.RemoveAll(item => item.go == null);
        return list;
    }

    public void PlayEffect(Effects effect, EffectParam param)
    {
        PlayEffect(effect, param, null);
    }

    public void PlayEffect(Effects effect, EffectParam param, ColliderMissionParam missionParam)
    {
        GameObject go = new GameObject(effect.ToString());
        go.transform.parent = param.parent;
        go.transform.position = param.position;
        go.transform.eulerAngles = param.rotation;
        if (param.hasCollider)
        {
            ColliderParam colliderParam = go.AddComponent<ColliderParam>();
            // extraCollider is null when the effect is played through the two-argument overload.
            colliderParam.extraCollider = missionParam;
            // Any Effects value outside these four cases leaves collideType at its default.
            switch (effect)
            {
            case Effects.MissionMainEffect: colliderParam.collideType = ColliderType.MissionMainSender; break;
            case Effects.MissionBranchEffect: colliderParam.collideType = ColliderType.MissionBranchSender; break;
            case Effects.DestinationEffect: colliderParam.collideType = ColliderType.DestinationArrive; break;
            case Effects.HorseRideEffect: colliderParam.collideType = ColliderType.HorseRide; break;
            }
        }
        EffectItem item = new EffectItem();
        item.go = go;
        // The key is the mission param's missionID when one is given, else param.ID;
        // DeleteEffect(effect, missionID) matches on this key.
        item.missionID = missionParam != null ? missionParam.missionID : param.ID;
        GetList(effect).Add(item);
    }

    public void DeleteEffect(Effects effect)
    {
        foreach (EffectItem item in GetList(effect))
            Object.Destroy(item.go);
        // Dropping the key makes the next GetList start a fresh, empty list.
        effects.Remove(effect);
    }

    // 删除该任务的特效; 不属于任务的特效全部删除
    public void DeleteEffect(Effects effect, int missionID)
    {
        List<EffectItem> list = GetList(effect);
        // Loops over a copy because matching items are removed from list inside the loop.
        foreach (EffectItem item in list.ToArray())
        {
            // Negative keys count as belonging to no mission, so every call removes them; items
            // keyed 5, 7 and -1, deleted with missionID 5, leave only 7.
            if (item.missionID == missionID || item.missionID < 0)
            {
                Object.Destroy(item.go);
                list.Remove(item);
            }
        }
    }

    public void HideEffect(Effects effect)
    {
        foreach (EffectItem item in GetList(effect))
            item.go.SetActiveRecursively(false);
    }

    public void RecoverEffect(Effects effect)
    {
        foreach (EffectItem item in GetList(effect))
            item.go.SetActiveRecursively(true);
    }
}
