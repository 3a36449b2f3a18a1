/*
 * Keeps a static table of mini-game stage rows keyed by ID; LoadData fills it from the parsed data
 * directory and GetMissionSmallGameOriData reads it.
 */
using System.Collections.Generic;

public class MissionSmallGameLoader
{
    static Dictionary<int, MissionSmallGameOriData> datas = new Dictionary<int, MissionSmallGameOriData>();

    public static void LoadData()
    {
        // Clearing first lets LoadData run again; a repeated ID in the data makes Dictionary.Add
        // throw.
        datas.Clear();
        foreach (MissionSmallGameOriData ori in ParseData.Load<MissionSmallGameOriData>(MyString.MissionSmallGameDir))
        {
            datas.Add(ori.ID, ori);
        }
    }

    public static MissionSmallGameOriData GetMissionSmallGameOriData(int ID)
    {
        // An ID that was not loaded throws KeyNotFoundException.
        return datas[ID];
    }
}
