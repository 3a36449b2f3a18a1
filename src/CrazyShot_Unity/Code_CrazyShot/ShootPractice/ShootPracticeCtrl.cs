/*
 * Keeps a shooting-practice run in static fields. Each round raises the score bar and shortens the
 * timers, and UpdateTarget shows one random target at a time. Because CurScore is reset only by
 * InitSP, IsRoundPassed compares the running total across all rounds with the bar.
 */
using UnityEngine;
using System.Collections.Generic;

// 射击练习规则: InitSP(下注) -> 每回合 InitRound, 回合时间 GetRoundTime();
// 每帧 UpdateTarget(dt) 轮流立起靶子; 打中当前靶子 (GameCtrl.ShootPracticeGunHit) 后 HitTarget() 计分;
// 回合时间到: IsRoundPassed() ? SetNextRound() : Calculate() 结束
public class ShootPracticeCtrl
{
	public static int betNumber;
	public static int winNumber;
	public static int currentRound = 1;
	public static int CurScore;
	public static int TargetScore;
	public static int comboNum;
	public static int maxComboNum;
	public static int lastScoreAdd;
	public static bool lastHeadshot;

	public static List<GameObject> shootTargets = new List<GameObject>();
	public static GameObject currentShootTarget;
	public static bool currentTargetHitSuccess;
	public static ShootTargetCollider shootTargetCollider;
	static float targetTimeLeft;

	public static void InitSP(int _betNumber)
	{
		betNumber = _betNumber;
		winNumber = 0;
		currentRound = 1;
		CurScore = 0;
		comboNum = 0;
		maxComboNum = 0;
		InitRound();
	}

	// 总分需达到的目标分逐回合提高, 回合时间逐回合缩短
	public static void InitRound()
	{
		// The bar is compared with the total score since InitSP; e.g. round 3 needs 180 in all.
		TargetScore = 60 * currentRound;
		SetTargetDown();
		// Zero makes the first UpdateTarget raise a target at once.
		targetTimeLeft = 0;
	}

	public static float GetRoundTime()
	{
		// Round 1 lasts 20 s, and each round is 2 s shorter down to 10 s from round 6.
		return Mathf.Max(10f, 22f - 2f * currentRound);
	}

	public static float GetTargetShowTime()
	{
		// 2.4 s in round 1, then 0.1 s less each round, with a floor of 1 s from round 15.
		return Mathf.Max(1f, 2.5f - 0.1f * currentRound);
	}

	public static void UpdateTarget(float deltaTime)
	{
		targetTimeLeft -= deltaTime;
		if (targetTimeLeft <= 0 || currentTargetHitSuccess)
			NextTarget();
	}

	// 放倒当前靶子, 立起另一个; 没打中就断连击
	public static void NextTarget()
	{
		if (currentShootTarget != null && !currentTargetHitSuccess)
			comboNum = 0;
		SetTargetDown();
		if (shootTargets.Count == 0)
			return;
		int index = Random.Range(0, shootTargets.Count);
		// With more than one target, stepping to the next index stops the same target showing
		// twice in a row.
		if (shootTargets.Count > 1 && shootTargets[index] == currentShootTarget)
			index = (index + 1) % shootTargets.Count;
		currentShootTarget = shootTargets[index];
		currentShootTarget.SetActiveRecursively(true);
		currentTargetHitSuccess = false;
		targetTimeLeft = GetTargetShowTime();
	}

	public static void SetTargetDown()
	{
		if (currentShootTarget != null)
			currentShootTarget.SetActiveRecursively(false);
		currentShootTarget = null;
	}

	// 身体10分, 爆头20分, 连击每次多加2分
	public static int HitTarget()
	{
		// shootTargetCollider must already refer to the collider that was hit.
		lastHeadshot = shootTargetCollider.isHead;
		++comboNum;
		maxComboNum = Mathf.Max(maxComboNum, comboNum);
		// E.g. a headshot as the third hit in a row adds 20 + 2*2 = 24.
		lastScoreAdd = (lastHeadshot ? 20 : 10) + (comboNum - 1) * 2;
		CurScore += lastScoreAdd;
		return lastScoreAdd;
	}

	public static bool IsRoundPassed()
	{
		return CurScore >= TargetScore;
	}

	public static void SetNextRound()
	{
		++currentRound;
		InitRound();
	}

	// 每过一回合赢下注的一半
	public static void Calculate()
	{
		SetTargetDown();
		// E.g. bet 100 ended in round 4 pays 100*0.5*3 = 150; ending in round 1 pays nothing.
		winNumber = (int)(betNumber * 0.5f * (currentRound - 1));
	}
}
