/*
 * Stores a scene and mission position type and resolves the world point once in the constructor,
 * so ScenePosCtrl's instance must exist by then.
 */
using UnityEngine;

public class MonsterPosInfo
{
    public ScenePosType scenePosType;
    public MissionPosType missionPosType;
    public Vector3 posVec;

    public MonsterPosInfo(ScenePosType _scenePosType, MissionPosType _missionPosType)
    {
        scenePosType = _scenePosType;
        missionPosType = _missionPosType;
        posVec = ScenePosCtrl.GetInstance().GetScenePos(scenePosType).position;
    }
}
