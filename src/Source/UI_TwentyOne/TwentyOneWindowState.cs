/// <summary>
/// Display states of the twenty-one game window, including insurance and game over.
/// </summary>
public enum TwentyOneWindowState
{
    HideBetShowScore,
    ShowHSD,
    ShowHS,
    ShowS,
    HideHSD,
    ShowInsurance,
    HideInsurance,
    ShowGameOver,
}
