/*
 * Loads bring-back stage rows into an ID-keyed map after clearing it. A duplicate ID in the table
 * throws on Add, and asking for an ID not loaded throws KeyNotFoundException.
 */
using System.Collections.Generic;

public class MissionBringBackLoader
{
    static Dictionary<int, MissionBringBackOriData> datas = new Dictionary<int, MissionBringBackOriData>();

    public static void LoadData()
    {
        datas.Clear();
        foreach (MissionBringBackOriData ori in ParseData.Load<MissionBringBackOriData>(MyString.MissionBringBackDir))
        {
            datas.Add(ori.ID, ori);
        }
    }

    public static MissionBringBackOriData GetMissionBringBackOriData(int ID)
    {
        return datas[ID];
    }
}
