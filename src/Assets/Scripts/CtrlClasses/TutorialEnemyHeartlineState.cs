//新手教学敌人的状态
public enum TutorialEnemyHeartlineState 
{
    /// <summary>
    /// The only value, so it is zero and the enum's default.
    /// </summary>
    LongGun,
}
