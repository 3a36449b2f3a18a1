/*
 * Loads branch missions together with their saved progress. Each row is kept by ID, its ID listed
 * in load order, and a realtime record built from a saved comma string of three flags.
 * IfMissionUnlock reads MissionMainLoader's records, so main missions must be loaded before it is
 * called. SaveMissionBranchRealTimeData writes back the same string form that LoadData parses.
 */
using System.Collections.Generic;

public class MissionBranchLoader
{
    static List<int> listMissionID = new List<int>();
    static Dictionary<int, MissionBranchOriData> datas = new Dictionary<int, MissionBranchOriData>();
    static Dictionary<int, MissionBranchRealData> realDatas = new Dictionary<int, MissionBranchRealData>();

    public static void LoadData()
    {
        listMissionID.Clear();
        datas.Clear();
        realDatas.Clear();
        foreach (MissionBranchOriData ori in ParseData.Load<MissionBranchOriData>(MyString.MissionBranchsDir))
        {
            datas.Add(ori.ID, ori);
            listMissionID.Add(ori.ID);

            MissionBranchRealData real = new MissionBranchRealData();
            string value = string.Empty;
            GameDataSave.ReadMissionBranchRealTimeData(ori.ID, ref value);
            // With no saved value, all three flags stay false.
            if (!string.IsNullOrEmpty(value))
            {
                // The order is finished, special1, special2, each "1" or "0"; "1,0,1" means
                // finished with the second special done. A value with fewer than three parts makes
                // the indexing throw.
                string[] flags = value.Split(',');
                real.hasFinished = flags[0] == "1";
                real.hasFinishedSpecial1 = flags[1] == "1";
                real.hasFinishedSpecial2 = flags[2] == "1";
            }
            realDatas.Add(ori.ID, real);
        }
    }

    public static List<int> GetMissionBranchKindIDs()
    {
        return listMissionID;
    }

    public static MissionBranchOriData GetMissionBranchOriData(int ID)
    {
        return datas[ID];
    }

    public static MissionBranchRealData GetMissionBranchRealData(int ID)
    {
        return realDatas[ID];
    }

    public static bool IfMissionFinished(int ID)
    {
        return realDatas[ID].hasFinished;
    }

    //支线在它要求的主线任务完成后解锁
    public static bool IfMissionUnlock(int ID)
    {
        int mainID = datas[ID].unlock_main_ID;
        // A negative unlock ID means unlocked from the start; otherwise the main mission's
        // finished flag decides, so unlock_main_ID 2 waits until main mission 2 is finished.
        return mainID < 0 || MissionMainLoader.GetMissionMainRealData(mainID).hasFinished;
    }

    public static void SaveMissionBranchRealTimeData()
    {
        foreach (KeyValuePair<int, MissionBranchRealData> pair in realDatas)
        {
            // A finished mission with no specials is written as "1,0,0", the form LoadData splits.
            string value = (pair.Value.hasFinished ? "1," : "0,") + (pair.Value.hasFinishedSpecial1 ? "1," : "0,") + (pair.Value.hasFinishedSpecial2 ? "1" : "0");
            GameDataSave.SaveMissionBranchRealTimeData(pair.Key, ref value);
        }
    }
}
