/*
 * Scene singleton that hands out spawn positions. Each call for a ScenePosType bumps that type's
 * counter and offsets the base point on a ring, so enemies at one spot fan out instead of
 * overlapping. Police start from a scene point near the player instead. ClearHasEnemy resets every
 * counter, so the next spawn at any spot uses the first slot again.
 */
using UnityEngine;
using System.Collections.Generic;

// 敌人出生点: 同一位置点上的敌人依次排开
public class EnemyPosCtrl : MonoBehaviour
{
    private static EnemyPosCtrl instance;
    private Dictionary<ScenePosType, int> hasEnemy = new Dictionary<ScenePosType, int>();

    public static EnemyPosCtrl GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        // GetInstance returns null before any Awake and after OnDestroy.
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void ClearHasEnemy()
    {
        hasEnemy.Clear();
    }

    public Vector3 GetEnemyBurnPos(ModelBonesType modelType, ScenePosType posType)
    {
        int num = 0;
        hasEnemy.TryGetValue(posType, out num);
        // The count is read before it is bumped: the first call uses num 0 and stores 1.
        hasEnemy[posType] = num + 1;
        // Horse, Bear and OgreBoss get 4-unit spacing; all others get 2.
        float space = (modelType == ModelBonesType.Horse || modelType == ModelBonesType.Bear || modelType == ModelBonesType.OgreBoss) ? 4f : 2f;
        // num 0 to 5 sit 60 degrees apart at one space; num 6 to 11 repeat those angles at twice
        // the space through integer division. For example, num 7 with space 2 lands 4 units out at
        // 60 degrees.
        Vector3 offset = Quaternion.Euler(0, num * 60f, 0) * Vector3.forward * space * (1 + num / 6); // round the spot, where the one to find or the giver stands
        // 警察出现在主角附近的位置点
        Vector3 pos = posType == ScenePosType.Police ? GetPoliceBurnPos(GameCtrl.GetInstance().m_pCtrlPlayer.GetPosition(), 100, 900) : ScenePosCtrl.GetInstance().GetScenePos(posType).position;
        return pos + offset;
    }

    // 离玩家距离平方在 [minSqr, maxSqr] 的位置点
    public Vector3 GetPoliceBurnPos(Vector3 playerPos, int minSqr, int maxSqr)
    {
        // Walks ScenePosCtrl's direct children in hierarchy order and returns the first one inside
        // the band.
        foreach (Transform pos in ScenePosCtrl.GetInstance().transform)
        {
            float sqr = (pos.position - playerPos).sqrMagnitude;
            if (sqr >= minSqr && sqr <= maxSqr)
                return pos.position;
        }
        // When no child qualifies, picks a random direction at exactly sqrt(minSqr), e.g. 10 units
        // for 100.
        return playerPos + Quaternion.Euler(0, Random.Range(0f, 360f), 0) * Vector3.forward * Mathf.Sqrt(minSqr);
    }
}
