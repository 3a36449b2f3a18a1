/// <summary>
/// Two values: ContinueStep and MoveFinish, used for quick draw AI movement.
/// </summary>
public enum QuickDrawAiMoveState
{
    ContinueStep,
    MoveFinish,
}
