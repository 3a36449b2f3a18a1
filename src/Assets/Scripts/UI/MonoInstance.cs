/*
 * Each subclass has its own static instance, set to whichever object woke last.
 */
using UnityEngine;

// 单例基类：场景中（或预制体实例化后）的唯一实例
public class MonoInstance<T> : MonoBehaviour where T : MonoInstance<T>
{
	public static T instance;

	protected virtual void Awake()
	{
		instance = (T)this;
	}
}
