/*
 * Loads arrive-scene rows into a map keyed by ID after emptying it. A duplicate table ID makes Add
 * throw, and GetMissionArriveSceneOriData throws KeyNotFoundException for an ID it lacks.
 */
using System.Collections.Generic;

public class MissionArriveSceneLoader
{
    static Dictionary<int, MissionArriveSceneOriData> datas = new Dictionary<int, MissionArriveSceneOriData>();

    public static void LoadData()
    {
        datas.Clear();
        foreach (MissionArriveSceneOriData ori in ParseData.Load<MissionArriveSceneOriData>(MyString.MissionArriveSceneDir))
        {
            datas.Add(ori.ID, ori);
        }
    }

    public static MissionArriveSceneOriData GetMissionArriveSceneOriData(int ID)
    {
        return datas[ID];
    }
}
