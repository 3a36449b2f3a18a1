/*
 * Eager singleton whose InstantiateObject returns the Resources prefab itself, not a copy, or
 * null.
 */
using UnityEngine;

//资源包管理: 取出 Resources 下的模型
public class BundleMgr
{
	static BundleMgr instance = new BundleMgr();

	public static BundleMgr Instance()
	{
		return instance;
	}

	public GameObject InstantiateObject(string path)
	{
		return Resources.Load(path) as GameObject;
	}
}
