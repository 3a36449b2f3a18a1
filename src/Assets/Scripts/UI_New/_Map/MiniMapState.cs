// 小地图的显示状态
public enum MiniMapState
{
    MiniMapWithHints,
    MiniMapWithoutHints,
    /// <summary>
    /// In this state MiniMapCtrl stops following the player and accepts drags.
    /// </summary>
    FullScreenMap
}
