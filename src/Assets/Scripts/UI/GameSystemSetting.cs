/*
 * Derives quality settings and population limits from one flag, computed once from system memory.
 * Each query returns that flag, its negation, or one of two limits chosen by it. Main missions are
 * shown whatever the flag.
 */
using UnityEngine;

// 按设备性能决定的游戏设置（内存不足 1G 的设备为“很差的手机”）
public static class GameSystemSetting
{
	/// <summary>
	/// Memory is in megabytes: 512 counts as a very bad phone, 1024 does not, and a reported size
	/// of 0 or less counts as capable.
	/// </summary>
	private static bool veryBadPhone = SystemInfo.systemMemorySize > 0 && SystemInfo.systemMemorySize < 1024;

	public static bool IsVeryBadPhone()
	{
		return veryBadPhone;
	}

	// 差的手机动态加载界面，关闭时销毁
	public static bool ShouldDynamicLoadUI()
	{
		return veryBadPhone;
	}

	public static bool ShouldDestroyUIWhenLoad()
	{
		return veryBadPhone;
	}

	public static bool ShouldDestroyQdEnemy()
	{
		return veryBadPhone;
	}

	public static bool ShouldShowRealtimeShadow()
	{
		return !veryBadPhone;
	}

	public static bool ShouldAIUseLightProbe()
	{
		return !veryBadPhone;
	}

	public static bool ShouldPlayerUseLightProbe()
	{
		return !veryBadPhone;
	}

	public static bool ShouldShowPermanentNPC()
	{
		return !veryBadPhone;
	}

	public static bool ShouldShowMainMission()
	{
		return true;
	}

	public static bool ShouldShowBranchMission()
	{
		return !veryBadPhone;
	}

	public static bool ShouldShowShopPlayerModel()
	{
		return !veryBadPhone;
	}

	public static bool ShouldShowShopHorseModel()
	{
		return !veryBadPhone;
	}

	public static bool ShouldShowShopWeaponModel()
	{
		return !veryBadPhone;
	}

	public static int GetMaxEnemyNumer()
	{
		// On a very bad phone the caps drop: 3 enemies instead of 6, 3 animals instead of 8, and 1
		// police instead of 3.
		return veryBadPhone ? 3 : 6;
	}

	public static int GetAnimalMaxNum()
	{
		return veryBadPhone ? 3 : 8;
	}

	public static int GetPoliceMaxNum()
	{
		return veryBadPhone ? 1 : 3;
	}

	public static int NoPermanentNpcMaxNumber()
	{
		return veryBadPhone ? 2 : 6;
	}

	/// <summary>
	/// Also 2 instead of 6 for non-permanent NPCs and 2 instead of 5 for collectable boxes.
	/// </summary>
	public static int GetMaxShowCollectableBox()
	{
		return veryBadPhone ? 2 : 5;
	}
}
