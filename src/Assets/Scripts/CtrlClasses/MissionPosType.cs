/// <summary>
/// Mission position kinds; Enemy is the only one, stored by MonsterPosInfo.
/// </summary>
public enum MissionPosType 
{
    Enemy,
}
