/// <summary>
/// Main-mission data whose constructor sets the inherited isMissionMain flag to true.
/// </summary>
public class MissionMainOriData : MissionBaseOriData
{
    public MissionMainOriData()
    {
        isMissionMain = true;
    }
}
