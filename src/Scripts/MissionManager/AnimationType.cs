/// <summary>
/// Animation identifiers, from idle and being hit to riding and falling off a horse.
/// </summary>
public enum AnimationType
{
	Idle_01,
	beHit,
	bothHandsIdle_01_ForTransition,
	duelIdle01,
	horseRideIdle01,
	horseRideIdle01_horse,
	horseFallOff_horse,
}
