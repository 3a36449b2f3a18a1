/// <summary>
/// Quick-draw screens: waiting to enter, shooting, and game over.
/// </summary>
public enum QuickDrawWindows
{
    Ready2Enter,
    Shooting,
    GameOver,
}
