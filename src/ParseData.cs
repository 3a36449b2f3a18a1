/*
 * Turns tab-separated text lines into objects by reflection. Load hands every line after the
 * header to ParseObjects, which creates one instance per line. Each field named in the header is
 * set from the cell in the same column, converted by ParseValue according to the field's type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

public class ParseData
{
    // lines[0] names the fields (tab-separated), then one record a line; lists are |-separated
    public static object[] ParseObjects(Type type, string[] lines, int start, int num)
    {
        string[] names = lines[0].Split('\t');
        object[] objs = new object[num];
        for (int i = 0; i < num; ++i)
        {
            string[] cells = lines[start + 1 + i].Split('\t');
            object obj = Activator.CreateInstance(type);
            for (int j = 0; j < names.Length; ++j)
            {
                // Header names must match public fields of the type, and each line needs at least
                // as many cells as there are names.
                FieldInfo field = type.GetField(names[j]);
                field.SetValue(obj, ParseValue(field.FieldType, cells[j]));
            }
            objs[i] = obj;
        }
        return objs;
    }

    public static List<T> Load<T>(string path)
    {
        string[] lines = TxtReadUtil.ReadFromFileInResources(path);
        List<T> list = new List<T>();
        foreach (object obj in ParseObjects(typeof(T), lines, 0, lines.Length - 1))
            list.Add((T)obj);
        return list;
    }

    static object ParseValue(Type type, string cell)
    {
        if (type == typeof(string))
            return cell;
        if (type == typeof(bool))
            return cell == "1" || cell.ToLower() == "true";
        if (type.IsEnum)
            return Enum.Parse(type, cell);
        // Generic fields are taken to be lists; e.g. a List<int> cell "3|5||7" becomes 3, 5, 7.
        if (type.IsGenericType)
        {
            IList list = (IList)Activator.CreateInstance(type);
            foreach (string s in cell.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                list.Add(ParseValue(type.GetGenericArguments()[0], s));
            return list;
        }
        // The invariant culture keeps '.' as the decimal point whatever the device locale.
        return Convert.ChangeType(cell, type, CultureInfo.InvariantCulture);
    }
}
