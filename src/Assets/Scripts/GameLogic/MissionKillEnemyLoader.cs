/*
 * Fills an ID-keyed map with kill stage rows, clearing it first so it can be reloaded. A duplicate
 * ID throws on Add, and GetMissionKillEnemyOriData throws for an ID not present.
 */
using System.Collections.Generic;

public class MissionKillEnemyLoader
{
    static Dictionary<int, MissionKillEnemyOriData> datas = new Dictionary<int, MissionKillEnemyOriData>();

    public static void LoadData()
    {
        datas.Clear();
        foreach (MissionKillEnemyOriData ori in ParseData.Load<MissionKillEnemyOriData>(MyString.MissionKillEnemyDir))
        {
            datas.Add(ori.ID, ori);
        }
    }

    public static MissionKillEnemyOriData GetMissionKillEnemyOriData(int ID)
    {
        return datas[ID];
    }
}
