/*
 * Gets a component from a GameObject, adding one first when none exists, so callers can call it
 * repeatedly without creating duplicates.
 */
using UnityEngine;

public static class MyTools
{
	// 取组件, 没有就添加
	public static T CheckAndAddCom<T>(GameObject go) where T : Component
	{
		T com = go.GetComponent<T>();
		if (com == null)
			com = go.AddComponent<T>();
		return com;
	}
}
