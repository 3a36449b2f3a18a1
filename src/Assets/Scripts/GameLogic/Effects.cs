/// <summary>
/// Effect kinds; GunParticalEffectsCtrl maps each one to a ColliderType when a trigger is wanted.
/// </summary>
public enum Effects
{
	MissionMainEffect,
	MissionBranchEffect,
	DestinationEffect,
	HorseRideEffect,
}
