/*
 * Loads quick draw rows from MyString.DrawGamesDir into a dictionary keyed by ID and an ID list in
 * load order, clearing both first so a reload replaces them. A repeated ID throws in
 * Dictionary.Add. Looking up an unknown ID throws KeyNotFoundException.
 */
using System.Collections.Generic;

// one row a round of the quick draw
public class DrawGameLoader
{
    static List<int> listDrawGameID = new List<int>();
    static Dictionary<int, DrawGameOriData> datas = new Dictionary<int, DrawGameOriData>();

    public static void LoadData()
    {
        listDrawGameID.Clear();
        datas.Clear();
        foreach (DrawGameOriData ori in ParseData.Load<DrawGameOriData>(MyString.DrawGamesDir))
        {
            datas.Add(ori.ID, ori);
            listDrawGameID.Add(ori.ID);
        }
    }

    public static List<int> GetDrawGameKindIDs()
    {
        return listDrawGameID;
    }

    public static DrawGameOriData GetDrawGameOriData(int ID)
    {
        return datas[ID];
    }
}
