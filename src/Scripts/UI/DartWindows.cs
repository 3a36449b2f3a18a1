/// <summary>
/// Phases of the dart game window: before entering, while throwing, and game over.
/// </summary>
public enum DartWindows
{
    Ready2Enter,
    Shooting,
    GameOver,
}
