/*
 * Loads arrive-destination rows into an ID-keyed map, clearing it first so a reload does not hit
 * duplicate keys. A repeated ID in the table throws on Add, and an unknown ID throws on lookup.
 */
using System.Collections.Generic;

public class MissionArriveDesLoader
{
    static Dictionary<int, MissionArriveDesOriData> datas = new Dictionary<int, MissionArriveDesOriData>();

    public static void LoadData()
    {
        datas.Clear();
        foreach (MissionArriveDesOriData ori in ParseData.Load<MissionArriveDesOriData>(MyString.MissionArriveDesDir))
        {
            datas.Add(ori.ID, ori);
        }
    }

    public static MissionArriveDesOriData GetMissionArriveDesOriData(int ID)
    {
        return datas[ID];
    }
}
