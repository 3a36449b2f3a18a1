using UnityEngine;

public class TxtReadUtil
{
    // the lines of a table under Resources, blank lines left out
    public static string[] ReadFromFileInResources(string path)
    {
        TextAsset text = (TextAsset)Resources.Load(path);
        return text.text.Replace("\r", "").Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
    }
}
