/// <summary>
/// Five mini games. A won game's telegram carries one as ExtraInfo.
/// </summary>
public enum MiniGameType
{
    ShootPractice,
    QuickDraw,
    HorseRide,
    Dart,
    TwentyOne,
}
