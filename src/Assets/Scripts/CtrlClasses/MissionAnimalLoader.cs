/*
 * Loads the mission_animal table into a map from ID to domain. A lookup for an ID not in the table
 * returns None rather than throwing, unlike the loaders that index their maps directly.
 */
using System.Collections.Generic;

//可作为任务目标的动物 (不在表里的动物没有任务范围)
public class MissionAnimalLoader
{
    public class MissionAnimalOriData
    {
        public int ID;
        public MissionAnimalAIDomain domain;
    }

    static Dictionary<int, MissionAnimalAIDomain> datas = new Dictionary<int, MissionAnimalAIDomain>();

    public static void LoadData()
    {
        datas.Clear();
        foreach (MissionAnimalOriData ori in ParseData.Load<MissionAnimalOriData>("Configs/mission_animal"))
        {
            // A repeated ID in the table makes Add throw.
            datas.Add(ori.ID, ori.domain);
        }
    }

    public static MissionAnimalAIDomain GetMissionAnimalAIDomain(int ID)
    {
        MissionAnimalAIDomain domain;
        return datas.TryGetValue(ID, out domain) ? domain : MissionAnimalAIDomain.None;
    }
}
