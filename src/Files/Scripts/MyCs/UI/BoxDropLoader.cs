using System.Collections.Generic;

public class BoxDropLoader
{
    static Dictionary<int, BoxDropOriData> datas = new Dictionary<int, BoxDropOriData>();

    // box type k has the rows 4k .. 4k+3: very rare, rare, uncommon, common
    public static void LoadData()
    {
        datas.Clear();
        foreach (BoxDropOriData ori in ParseData.Load<BoxDropOriData>(MyString.BoxDropDir))
            datas.Add(ori.ID, ori);
    }

    public static BoxDropOriData GetBoxDropOriData(int ID)
    {
        return datas[ID];
    }
}
