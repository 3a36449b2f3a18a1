/*
 * Clears and reloads the mission_npc_config rows into an ID-keyed map; GetMissionNpcConfig throws
 * KeyNotFoundException for an ID that was not loaded.
 */
using System.Collections.Generic;

public class MissionNpcConfigLoader
{
    static Dictionary<int, MissionNpcConfig> datas = new Dictionary<int, MissionNpcConfig>();

    public static void LoadData()
    {
        datas.Clear();
        foreach (MissionNpcConfig config in ParseData.Load<MissionNpcConfig>("Configs/mission_npc_config"))
        {
            datas.Add(config.ID, config);
        }
    }

    public static MissionNpcConfig GetMissionNpcConfig(int ID)
    {
        return datas[ID];
    }
}
