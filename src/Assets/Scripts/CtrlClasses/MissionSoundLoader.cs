/*
 * Maps each mission_sound row's ID to its sound number and rebuilds the map on every LoadData. An
 * ID that was not loaded makes GetMissionSound throw KeyNotFoundException.
 */
using System.Collections.Generic;

//任务中人物/动物的叫声
public class MissionSoundLoader
{
    public class MissionSoundOriData
    {
        public int ID;
        public int sound;
    }

    static Dictionary<int, int> datas = new Dictionary<int, int>();

    public static void LoadData()
    {
        datas.Clear();
        foreach (MissionSoundOriData ori in ParseData.Load<MissionSoundOriData>("Configs/mission_sound"))
        {
            datas.Add(ori.ID, ori.sound);
        }
    }

    public static int GetMissionSound(int ID)
    {
        return datas[ID];
    }
}
