/// <summary>
/// Steps of the first-play tutorial on the fighting HUD (UI_PlayingUI.SetTutorialStep).
/// </summary>
public enum UIPlayingTutorialStep
{
    Setp_MoveToDest,
    Setp_ShootEnemy,
    Step_WaitingClickStore,
    Step_UseKnifeAttack,
    Step_EnemyDied,
    Step_GoPickDrops,
    Step_GetBlood,
    Step_CallHorse,
    Step_RidingHorse,
    Step_WalkingToTown
}
