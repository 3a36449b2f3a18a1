// 谁打开了场景下载界面
public enum DownloadingCall
{
    /// <summary>
    /// Values run 0, 1, 2 in declared order, since none is assigned.
    /// </summary>
    MainMenu,
    GamePlaying,
    WeaponShop
}
