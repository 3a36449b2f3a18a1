// 场景中摆放的位置点 (ScenePosCtrl 下以枚举名命名的子节点)
public enum ScenePosType
{
    /// <summary>
    /// Null, None and NONE are three distinct values; none stands for another.
    /// </summary>
    Null,
    None,
    NONE,
    POINT,
    T_NoMoveType,
    Police,
    DA_Street,
    NV_StableGroom,
    NV_StableMission,
    NV_TutorialEnemyBurnPos1,
    House,      //任务里说到的地方: 房子, 另一边, 深处, 出口
    OtherSide,
    Deep,
    Exit,
}
