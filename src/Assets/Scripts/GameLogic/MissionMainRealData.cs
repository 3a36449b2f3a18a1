/// <summary>
/// Three bool flags with no logic; each stays false until a caller sets it.
/// </summary>
public class MissionMainRealData
{
    public bool hasFinished;
    public bool hasFinishedSpecial1;
    public bool hasFinishedSpecial2;
}
