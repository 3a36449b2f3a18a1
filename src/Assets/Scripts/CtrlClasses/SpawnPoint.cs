/*
 * Resolves the world position from ScenePosCtrl once, in the constructor. radiusRange starts at 0,
 * and modelType and spawnPointType hold their enums' zero value until set.
 */
using UnityEngine;

// AI 的出生点: 位置, 活动半径, 模型
public class SpawnPoint
{
    public ScenePosType posType;
    public Vector3 position;
    public float radiusRange;
    public ModelBonesType modelType;
    public AllNPCSpawnPosType spawnPointType;

    public SpawnPoint(ScenePosType _posType)
    {
        posType = _posType;
        position = ScenePosCtrl.GetInstance().GetScenePos(posType).position;
    }

    public void SetModelType(ModelBonesType _modelType)
    {
        modelType = _modelType;
    }

    public void SetSpawnPointType(AllNPCSpawnPosType _spawnPointType)
    {
        spawnPointType = _spawnPointType;
    }
}
