/*
 * Loads two police tables. Info rows go into datas with their IDs listed in load order, and chase
 * rules are read from the same path with "_chase" appended and go into rules. GetNPCenemyOriData
 * and GetPoliceInfo return the same info row, the first typed as PoliceOriData.
 */
using System.Collections.Generic;

public class PoliceLoader
{
	static List<int> listID = new List<int>();
	static Dictionary<int, Police_Infos> datas = new Dictionary<int, Police_Infos>();
	static Dictionary<int, Police_ChaseRule> rules = new Dictionary<int, Police_ChaseRule>();

	public static void LoadData()
	{
		listID.Clear();
		datas.Clear();
		rules.Clear();
		foreach (Police_Infos ori in ParseData.Load<Police_Infos>(MyString.PoliceDir))
		{
			datas.Add(ori.ID, ori);
			listID.Add(ori.ID);
		}
		// Rules are keyed on their own IDs, so nothing here ties them to info IDs.
		foreach (Police_ChaseRule rule in ParseData.Load<Police_ChaseRule>(MyString.PoliceDir + "_chase"))
			rules.Add(rule.ID, rule);
	}

	public static List<int> GetNPCenemyKindIDs()
	{
		return listID;
	}

	public static PoliceOriData GetNPCenemyOriData(int ID)
	{
		return datas[ID];
	}

	public static Police_Infos GetPoliceInfo(int ID)
	{
		return datas[ID];
	}

	public static Police_ChaseRule GetPoliceChaseOriData(int ID)
	{
		return rules[ID];
	}
}
