using UnityEngine;

public class BoxRealtimeData
{
    // which of the 4 items of each drop level the box offers now
    public int WoodenVeryRareIndex, WoodenRareIndex, WoodenUncommonIndex, WoodenCommonIndex;
    public int BronzeVeryRareIndex, BronzeRareIndex, BronzeUncommonIndex, BronzeCommonIndex;
    public int SilverVeryRareIndex, SilverRareIndex, SilverUncommonIndex, SilverCommonIndex;
    public int GoldVeryRareIndex, GoldRareIndex, GoldUncommonIndex, GoldCommonIndex;
    public long WoodenRefreshTime, BronzeRefreshTime, SilverRefreshTime, GoldRefreshTime;

    // a reward kept for later (no room in the pack)
    public bool HasLaterRewardWooden, HasLaterRewardBronze, HasLaterRewardSilver, HasLaterRewardGold;
    public BoxDropType boxDropTypeWooden, boxDropTypeBronze, boxDropTypeSilver, boxDropTypeGold;
    public int boxDropIDWooden, boxDropIDBronze, boxDropIDSilver, boxDropIDGold;
    public int boxDropNumWooden, boxDropNumBronze, boxDropNumSilver, boxDropNumGold;

    public int GetIndex(BoxType boxType, BoxDropLevel level)
    {
        return (int)GetType().GetField(boxType.ToString() + level + "Index").GetValue(this);
    }

    public long GetRefreshTime(BoxType boxType)
    {
        return (long)GetType().GetField(boxType + "RefreshTime").GetValue(this);
    }

    // new items for each drop level, and the cool-down starts again
    public void RefreshBox(BoxType boxType)
    {
        foreach (string level in System.Enum.GetNames(typeof(BoxDropLevel)))
            GetType().GetField(boxType + level + "Index").SetValue(this, Random.Range(0, 4));
        GetType().GetField(boxType + "RefreshTime").SetValue(this, MathfVec.GetServeSecondsTime());
    }
}
