/*
 * Loads VIP daily bonus rows from a text resource into a dictionary keyed by ID and an ID list
 * kept in file order. It works out VIP points from spending recorded in the achievement data and
 * maps those points to a level from 0 to 7. Per-level thresholds, description text, stat bonuses
 * and a random daily reward of two items all follow from that level. The static collections are
 * shared by every caller, so LoadData must run once before GetVipDailyBonusOriData or
 * GetLevelReward.
 */
using UnityEngine;
using System.Collections.Generic;

public class VipDailyBonusLoader
{
    /// <summary>
    /// Passed as the last argument to ParseData.ParseObjects. GetLevelReward reads list positions
    /// up to 26, so at least 27 rows must load.
    /// </summary>
    static int NUM = 27;

    /// <summary>
    /// IDs are kept in file order because GetLevelReward picks rewards by position in this list,
    /// not by ID.
    /// </summary>
    static List<int> listVipDailyBonusID = new List<int>();
    static Dictionary<int, VipDailyBonusOriData> datas = new Dictionary<int, VipDailyBonusOriData>();

    public static void LoadData()
    {
        string[] lines = TxtReadUtil.ReadFromFileInResources(MyString.VipDailyBonusDir);
        VipDailyBonusOriData ori = new VipDailyBonusOriData();
        object[] objs = ParseData.ParseObjects(ori.GetType(), lines, 0, NUM);
        for (int i = 0; i < objs.Length; ++i)
        {
            ori = (VipDailyBonusOriData)objs[i];
            // Dictionary.Add throws on a duplicate ID, so a second call to LoadData fails on the
            // first row that is already stored.
            datas.Add(ori.ID, ori);
            listVipDailyBonusID.Add(ori.ID);
        }
    }

    public static List<int> GetVipDailyBonusKindIDs()
    {
        // Returns the stored list itself, not a copy, so a caller that changes it also changes
        // what GetLevelReward picks.
        return listVipDailyBonusID;
    }

    public static VipDailyBonusOriData GetVipDailyBonusOriData(int ID)
    {
        // The indexer throws KeyNotFoundException for an ID that was not loaded.
        return datas[ID];
    }

    public static int GetVipPoints()
    {
        AchievementRealtimeData realData = AchievementLoader.GetAchievementRealtimeData();
        // With no achievement data the player has 0 points, which gives level 0.
        if (realData == null)
        {
            return 0;
        }
        int total = realData.spend_gem;
        // Integer division drops any remainder. For example, 100 gems and 30000 gold give 100 +
        // 150 = 250 points.
        total += realData.spend_gold / 200;
        return total;
    }

    public static int GetVipLevel()
    {
        int points = GetVipPoints();
        // Each check is a strict upper bound, so exactly 250 points is level 1 and 5000 or more is
        // level 7. Negative totals fall into level 0.
        if (points < 250)
        {
            return 0;
        }
        if (points < 500)
        {
            return 1;
        }
        if (points < 1000)
        {
            return 2;
        }
        if (points < 1600)
        {
            return 3;
        }
        if (points < 2400)
        {
            return 4;
        }
        if (points < 3600)
        {
            return 5;
        }
        if (points < 5000)
        {
            return 6;
        }
        return 7;
    }

    public static bool IsCurLevelIsMaxLevel(int curLevel)
    {
        return (curLevel >= 7);
    }

    public static int GetCurLevelNeedPoints(int curLevel)
    {
        // Returns the lowest point total for the given level, using the same bounds as
        // GetVipLevel. Any level outside 0 to 7 gets 100000000, so it can never be reached.
        switch (curLevel)
        {
            case 0:
                {
                    return 0;
                }
            case 1:
                {
                    return 250;
                }
            case 2:
                {
                    return 500;
                }
            case 3:
                {
                    return 1000;
                }
            case 4:
                {
                    return 1600;
                }
            case 5:
                {
                    return 2400;
                }
            case 6:
                {
                    return 3600;
                }
            case 7:
                {
                    return 5000;
                }
            default:
                {
                    return 100000000;
                }
        }
    }

    /// <summary>
    /// 有无vip等级奖励
    /// </summary>
    public static bool HaveReward(int curLevel)
    {
        // Levels 2 and up are the same ones GetLevelReward handles; for any lower level it adds
        // nothing.
        return (curLevel >= 2);
    }
    /// <summary>
    /// 得到vip等级奖励
    /// </summary>
    public static void GetLevelReward(int level, ref List<int> item_ids, ref List<int> item_nums)
    {
        // begin and end are inclusive list positions. Each pair of levels shares one band of nine
        // rows: levels 2–3 use 0–8, levels 4–5 use 9–17 and levels 6–7 use 18–26.
        int begin = 0;
        int end = 26;
        switch (level)
        {
            case 2:
            case 3:
                begin = 0;
                end = 8;
                break;
            case 4:
            case 5:
                begin = 9;
                end = 17;
                break;
            case 6:
            case 7:
                begin = 18;
                end = 26;
                break;
            default:
                return;
        }
        // UnityEngine.Random.Range with int arguments leaves out its upper bound, so end + 1 is
        // needed to make end possible.
        int index1 = UnityEngine.Random.Range(begin, end + 1);
        int index2 = UnityEngine.Random.Range(begin, end + 1);
        // Draws again until the two positions differ. Each band holds nine rows, so the loop ends
        // and the reward is always two different rows.
        while (index1 == index2)
        {
            index2 = UnityEngine.Random.Range(begin, end + 1);
        }
        // Items are added to the caller's lists without clearing them. IDs and counts go in the
        // same order, so item_ids[k] pairs with item_nums[k]. Only the item1 fields of each row
        // are used.
        item_ids.Add(datas[listVipDailyBonusID[index1]].item1_id);
        item_ids.Add(datas[listVipDailyBonusID[index2]].item1_id);
        item_nums.Add(datas[listVipDailyBonusID[index1]].item1_num);
        item_nums.Add(datas[listVipDailyBonusID[index2]].item1_num);
    }

    /// <summary>
    /// 当前等级的具体描述
    /// </summary>
    public static string GetCurLevelDescribe(int curLevel)
    {
        string result = string.Empty;
        string describe1 = string.Empty;
        string describe2 = string.Empty;
        string describe3 = string.Empty;
        string describe4 = string.Empty;
        string describe5 = string.Empty;
        // Level 0 and any level above 7 match no case, so all five parts stay empty.
        switch (curLevel)
        {
            case 1:
                {
                    describe1 = "1.每天免费复活3次";
                    describe2 = string.Empty;
                    describe3 = string.Empty;
                    describe4 = string.Empty;
                    describe5 = string.Empty;
                    break;
                }
            case 2:
                {
                    describe1 = "1.每天免费复活3次";
                    describe2 = "2.每天免费物品";
                    describe3 = string.Empty;
                    describe4 = string.Empty;
                    describe5 = string.Empty;
                    break;
                }
            case 3:
                {
                    describe1 = "1.每天免费复活4次";
                    describe2 = "2.每天免费物品";
                    describe3 = "3.血量+30";
                    describe4 = string.Empty;
                    describe5 = string.Empty;
                    break;
                }
            case 4:
                {
                    describe1 = "1.每天免费复活4次";
                    describe2 = "2.每天免费物品";
                    describe3 = "3.血量+30";
                    describe4 = "4.伤害+10%";
                    describe5 = string.Empty;
                    break;
                }
            case 5:
                {
                    describe1 = "1.每天免费复活5次";
                    describe2 = "2.每天免费物品";
                    describe3 = "3.血量+30";
                    describe4 = "4.伤害+10%";
                    describe5 = "5.防御+8";
                    break;
                }
            case 6:
                {
                    describe1 = "1.每天免费复活7次";
                    describe2 = "2.每天免费物品";
                    describe3 = "3.血量+40";
                    describe4 = "4.伤害+20%";
                    describe5 = "5.防御+12";
                    break;
                }
            case 7:
                {
                    describe1 = "1.每天免费复活10次";
                    describe2 = "2.每天免费物品";
                    describe3 = "3.血量+50";
                    describe4 = "4.伤害+40%";
                    describe5 = "5.防御+12";
                    break;
                }
        }
        // There are always five parts joined by four newlines. Empty parts become blank lines, so
        // level 0 gives a string made only of four newlines.
        result = describe1 + "\n" + describe2 + "\n" + describe3 + "\n" + describe4 + "\n" + describe5;
        return result;
    }

    /// <summary>
    /// 处理vip属性加成
    /// </summary>
    public static void SetVipPropertyAdd(int curLevel, PropertyAdd propertyAdd)
    {
        // Values are added to what propertyAdd already holds, so applying this twice to the same
        // object doubles the bonus. Level 0 and out-of-range levels leave it unchanged. Damage is
        // added as a fraction, for example 0.1f at level 4.
        switch (curLevel)
        {
            case 0:
                {
                    break;
                }
            case 1:
                {
                    propertyAdd.FreeContinueTimes += 3;

                    break;
                }
            case 2:
                {
                    propertyAdd.FreeContinueTimes += 3;

                    break;
                }
            case 3:
                {
                    propertyAdd.FreeContinueTimes += 4;
                    propertyAdd.HpIncrease += 30;

                    break;
                }
            case 4:
                {
                    propertyAdd.FreeContinueTimes += 4;
                    propertyAdd.HpIncrease += 30;
                    propertyAdd.AllDamageUp += 0.1f;

                    break;
                }
            case 5:
                {
                    propertyAdd.FreeContinueTimes += 5;
                    propertyAdd.HpIncrease += 30;
                    propertyAdd.AllDamageUp += 0.1f;
                    propertyAdd.defence += 0.08f;

                    break;
                }
            case 6:
                {
                    propertyAdd.FreeContinueTimes += 7;
                    propertyAdd.HpIncrease += 40;
                    propertyAdd.AllDamageUp += 0.2f;
                    propertyAdd.defence += 0.12f;

                    break;
                }
            case 7:
                {
                    propertyAdd.FreeContinueTimes += 10;
                    propertyAdd.HpIncrease += 50;
                    propertyAdd.AllDamageUp += 0.4f;
                    propertyAdd.defence += 0.12f;

                    break;
                }
        }
    }

    #region 由vip等级加成带来的属性
    /// <summary>
    /// Returns an integer defence bonus only for levels 5 to 7. Every other level, out-of-range
    /// ones included, ends at the final return 0.
    /// </summary>
    public static int GetVipDefence(int curLevel)
    {
        switch (curLevel)
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
                {
                    break;
                }
            case 5:
                {
                    return 8;
                }
            case 6:
                {
                    return 12;
                }
            case 7:
                {
                    return 12;
                }
        }
        return 0;
    }
    #endregion
}
