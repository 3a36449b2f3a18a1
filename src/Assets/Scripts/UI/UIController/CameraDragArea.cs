/// <summary>
/// Areas of UI_ForCameraRotate that catch drags.
/// </summary>
public enum CameraDragArea
{
    /// <summary>
    /// The only area, so drags are caught across the whole screen.
    /// </summary>
    Fullscreen
}
