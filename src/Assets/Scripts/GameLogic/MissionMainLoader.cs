/*
 * Mirrors MissionBranchLoader for main missions: rows by ID, IDs in load order, and per-mission
 * flags parsed from the saved "finished,special1,special2" string.
 * MissionBranchLoader.IfMissionUnlock reads GetMissionMainRealData, so this loader must have run
 * before any branch unlock is checked.
 */
using System.Collections.Generic;

public class MissionMainLoader
{
    static List<int> listMissionID = new List<int>();
    static Dictionary<int, MissionMainOriData> datas = new Dictionary<int, MissionMainOriData>();
    static Dictionary<int, MissionMainRealData> realDatas = new Dictionary<int, MissionMainRealData>();

    public static void LoadData()
    {
        listMissionID.Clear();
        datas.Clear();
        realDatas.Clear();
        foreach (MissionMainOriData ori in ParseData.Load<MissionMainOriData>(MyString.MissionsMainDir))
        {
            datas.Add(ori.ID, ori);
            listMissionID.Add(ori.ID);

            MissionMainRealData real = new MissionMainRealData();
            string value = string.Empty;
            GameDataSave.ReadMissionMainRealTimeData(ori.ID, ref value);
            // With no saved value, the record stays all false.
            if (!string.IsNullOrEmpty(value))
            {
                // Needs at least three comma parts; "0,1,0" sets only hasFinishedSpecial1.
                string[] flags = value.Split(',');
                real.hasFinished = flags[0] == "1";
                real.hasFinishedSpecial1 = flags[1] == "1";
                real.hasFinishedSpecial2 = flags[2] == "1";
            }
            realDatas.Add(ori.ID, real);
        }
    }

    public static List<int> GetMissionKindIDs()
    {
        return listMissionID;
    }

    public static MissionMainOriData GetMissionOriData(int ID)
    {
        return datas[ID];
    }

    /// <summary>
    /// Returns the same row as GetMissionOriData.
    /// </summary>
    public static MissionMainOriData GetMissionMainOriData(int ID)
    {
        return datas[ID];
    }

    public static MissionMainRealData GetMissionMainRealData(int ID)
    {
        return realDatas[ID];
    }

    public static void SaveMissionMainRealTimeData()
    {
        foreach (KeyValuePair<int, MissionMainRealData> pair in realDatas)
        {
            // Each record goes back as three flags, e.g. "1,1,0", matching what LoadData splits.
            string value = (pair.Value.hasFinished ? "1," : "0,") + (pair.Value.hasFinishedSpecial1 ? "1," : "0,") + (pair.Value.hasFinishedSpecial2 ? "1" : "0");
            GameDataSave.SaveMissionMainRealTimeData(pair.Key, ref value);
        }
    }
}
