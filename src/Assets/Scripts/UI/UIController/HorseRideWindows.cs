/// <summary>
/// Horse-ride screens: waiting to enter, riding, and game over.
/// </summary>
public enum HorseRideWindows
{
    Ready2Enter,
    Riding,
    GameOver,
}
