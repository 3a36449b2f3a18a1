/// <summary>
/// Saved progress of one branch mission: whether it is finished, and whether each special objective
/// is done.
/// </summary>
public class MissionBranchRealData
{
    public bool hasFinished;
    public bool hasFinishedSpecial1;
    public bool hasFinishedSpecial2;
}
