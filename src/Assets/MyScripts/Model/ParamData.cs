using UnityEngine;

public class ParamData  {

	public static float FrameUpdateTime = 0.03f; //the update time in fixed update

	public static float SeparationCoefficient =0.9f;
	/// <summary>
	/// 0.34809998 is 0.59 squared and sits just under RockerForRunSqr (0.6 * 0.6 = 0.36), so the
	/// squared walk and run thresholds keep the same order as the unsquared ones.
	/// </summary>
	public static float RockerForWalkSqr = 0.34809998f;
	/// <summary>
	/// Kept as a product so the unsquared run threshold of 0.6 stays readable.
	/// </summary>
	public static float RockerForRunSqr  = 0.6f  * 0.6f;

	//head look angle
	public static float HeadLookIdleMaxAngle = 110f;
	public static float HeadLookRunMaxAngle = 100f;
	public static float HeadLookMaxLength = 15f;

	//time for head look and body
	public static float HeadLookRunUpdateTime = 3f;

	//the condition for rotate to target in run
	public static float ShouldRotateAngleRunning = 0.5f;
	/// <summary>
	/// The running and non-running conditions are separate fields even though both are currently
	/// 0.5.
	/// </summary>
	public static float ShouldRotateAngleNotRun = 0.5f;

	//change end time for gun and knife
	public static float PullInGunFromAim  = 2.5f;
	public static float PullInGunFromIdle = 3f;
	/// <summary>
	/// The knife waits longer than either gun case (5 versus 2.5 or 3).
	/// </summary>
	public static float PullInKnifeTime  = 5f;

	//aim target helper
	public static float AimTargetUpdateTime      = 0.1f;
	public static float AimTargetUnfocesLoseTime = 0.2f;
	public static float AimTargetCanNotShootLoseTime = 0.5f;

	//change end time for gun on horse
	public static float PullInGunFromAimOnHorse = 3f;

	//knife attack
	public static float knifeAttakRange     = 1.5f;
	public static float knifeAttakAngle     = 60f;
	public static float knifeAttackRangeAngle = 120f; //randomaiattack

	//hurt
	public static float GunHitHeadHurtRadio = 2f;


	//----quick move start---------------------
	// max angle for move to particular direction
	public static float QuickDrawMoveAngleR = 12f;
	public static float QuickDrawMoveAngleL = 12f;

	// max speed for move to particular direction 
	public static float QuickDrawMoveSpeedR = 0.6f;
	public static float QuickDrawMoveSpeedL = 0.6f;

    //max rotate for ai to gun the particular direction
    public static float QuickDrawAiMoveMaxAngle = 60f;
	//max rotate for my to gun the particular direction
	public static float QuickDrawMyMoveMaxAngle = 60f;

}
