/*
 * Static race state: InitHR stores the bet and clears the result, and Calculate turns the finish
 * time into winNumber through GetMedal. The ride table loads on the first lookup and is kept
 * afterwards; a scene without a row gets null.
 */
using UnityEngine;
using System.Collections.Generic;

// 骑马比赛规则: InitHR(下注) -> 到达终点 Calculate(用时) 或放弃 (GiveUp = true; Calculate)
// 奖牌时限 (金/银/铜) 来自 Configs/game_ride, 一行一个有骑马比赛的场景
public class HorseRideCtrl
{
	public static bool GiveUp = false;
	public static int betNumber;
	public static int winNumber;

	static List<RideGameOriData> datas = null;

	public static void InitHR(int _betNumber)
	{
		betNumber = _betNumber;
		winNumber = 0;
		GiveUp = false;
	}

	static RideGameOriData GetRideGameOriData(GameScenes scene)
	{
		if (datas == null)
			datas = ParseData.Load<RideGameOriData>(MyString.RideGamesDir);
		return datas.Find(data => data.gameScene == scene);
	}

	public static bool HasHorseRide(GameScenes scene)
	{
		return GetRideGameOriData(scene) != null;
	}

	public static RideGameOriData GetHorseGameOriData()
	{
		return GetRideGameOriData(GameSceneCtrl.GetCurrentScene());
	}

	// 1 金牌, 2 银牌, 3 铜牌, 4 超时
	public static int GetMedal(float costTime)
	{
		RideGameOriData data = GetHorseGameOriData();
		if (costTime < data.gold_time)
			return 1;
		if (costTime < data.silver_time)
			return 2;
		if (costTime < data.bronze_time)
			return 3;
		return 4;
	}

	// 金牌3倍, 银牌2倍, 铜牌1.5倍, 超时或放弃没有
	public static void Calculate(float costTime)
	{
		float[] rate = { 0f, 3f, 2f, 1.5f, 0f };
		// Truncated to int: a bet of 15 at bronze gives 22; GiveUp always gives 0.
		winNumber = GiveUp ? 0 : (int)(betNumber * rate[GetMedal(costTime)]);
	}
}
