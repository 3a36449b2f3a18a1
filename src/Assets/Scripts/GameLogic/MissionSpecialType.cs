//任务的额外目标; ExtraMissionType/SpecialMissionType 是它的另外两个名字
global using ExtraMissionType = MissionSpecialType;
global using SpecialMissionType = MissionSpecialType;

public enum MissionSpecialType
{
    None,
    /// <summary>
    /// EnumMissionSpecial01 shares value 0 with None, so HitRate is 1 and NoBeHurt, the last
    /// member, is 15.
    /// </summary>
    EnumMissionSpecial01 = None,
    HitRate,
    Headshot,
    FinishLessThanRound,
    GainCoin,
    GainGoldMedal,
    MaxCombineNum,
    FinishMissionOneTime,
    FinishMissionInTime,
    OnlyUsePistolGun,
    KinfeKillEnemy,
    NoUseBlood,
    KillEnemyOneShoot,
    KillAllEnemyOnHorse,
    OnlyUseShotgun,
    NoBeHurt,
}
