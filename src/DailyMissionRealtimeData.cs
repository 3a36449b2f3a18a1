/*
 * The saved state for one day: the picked mission IDs, reward flags matched to them by index, and
 * public int counters that missions read by field name.
 */
using System.Collections.Generic;

public class DailyMissionRealtimeData
{
	public int day;
	public List<int> curMissionID = new List<int>();
	public List<bool> hasReward = new List<bool>();

	// today's counters
	public int hasPlayShootPractice;
	public int hasPlayQuickDraw;
	public int hasPlayRide;
	public int hasPlayDart;
	public int hasPlayBlackjack;
	public int hasSpendGold;
	public int hasSpendGem;
	public int hasOpenBox;
	public int hasOpenGoldBox;
	public int FinishMainMissionNum;
	public int FinishSideMissionNum;

	public void SetOpenBox(BoxType boxType)
	{
		// Every box counts once, and a gold box also counts toward hasOpenGoldBox.
		hasOpenBox++;
		if (boxType == BoxType.Gold)
			hasOpenGoldBox++;
	}
}
