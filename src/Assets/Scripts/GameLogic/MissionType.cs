//任务阶段的种类 (Arrive/ArriveDes, BringBackArrive/BringBootyBack, TakeHorse/RideHorseBack 是同一阶段的两个名字)
public enum MissionType
{
    /// <summary>
    /// Null is -1, so Arrive, the first stage, is 0.
    /// </summary>
    Null = -1,
    Arrive,
    ArriveDes = Arrive,
    ArriveScene,
    KillEnemy,
    SmallGame,
    FindGoods,
    FindHorse,
    TakeHorse,
    RideHorseBack = TakeHorse,
    /// <summary>
    /// Aliases share their value, so after TakeHorse and RideHorseBack at 6, BringBackArrive is 7.
    /// </summary>
    BringBackArrive,
    BringBootyBack = BringBackArrive,
    FindNpc,
    BringNpcBack,
    FindBooty,
    KillAllPeople,
}
