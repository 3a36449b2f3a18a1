// Stands in for the NGUI library: EventDelegate, the callback lists of buttons, tweens and bars.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public bool oneShot = false;
	Callback mCallback;
	MonoBehaviour mTarget;
	string mMethodName;

	public EventDelegate() { }
	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

	public MonoBehaviour target { get { return mCallback != null ? mCallback.Target as MonoBehaviour : mTarget; } }
	public string methodName { get { return mCallback != null ? mCallback.Method.Name : mMethodName; } }
	public bool isValid { get { return mCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); } }

	public bool Execute()
	{
		if (mCallback != null) { mCallback(); return true; }
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		MethodInfo m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m == null) return false;
		// Only parameterless methods work here: Invoke gets no arguments, so a method with
		// parameters throws, while NGUI's EventDelegate passes it its stored parameters.
		m.Invoke(mTarget, null);
		return true;
	}

	public override bool Equals(object obj)
	{
		if (obj is Callback c) return mCallback != null && mCallback.Equals(c);
		EventDelegate d = obj as EventDelegate;
		if (d == null) return false;
		if (mCallback != null) return mCallback.Equals(d.mCallback);
		return d.mCallback == null && mTarget == d.mTarget && mMethodName == d.mMethodName;
	}

	public override int GetHashCode() { return mCallback != null ? mCallback.GetHashCode() : (mMethodName ?? "").GetHashCode(); }

	static public void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del != null)
			{
				del.Execute();
				if (i >= list.Count) break;
				if (list[i] != del) continue;
				if (del.oneShot) { list.RemoveAt(i); continue; }
			}
			++i;
		}
	}

	static public EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		// A null list throws in this stub's Set, Add and Remove; NGUI's versions check for a null
		// list and skip it.
		list.Clear();
		EventDelegate d = new EventDelegate(callback);
		list.Add(d);
		return d;
	}

	static public void Set(List<EventDelegate> list, EventDelegate del) { list.Clear(); list.Add(del); }

	static public EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot = false)
	{
		foreach (EventDelegate d in list) if (d != null && d.Equals(callback)) return d;
		EventDelegate ed = new EventDelegate(callback);
		ed.oneShot = oneShot;
		list.Add(ed);
		return ed;
	}

	static public void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot = false)
	{
		foreach (EventDelegate d in list) if (d != null && d.Equals(ev)) return;
		ev.oneShot = oneShot;
		list.Add(ev);
	}

	static public bool Remove(List<EventDelegate> list, Callback callback)
	{
		for (int i = 0; i < list.Count; ++i) if (list[i] != null && list[i].Equals(callback)) { list.RemoveAt(i); return true; }
		return false;
	}

	static public bool Remove(List<EventDelegate> list, EventDelegate ev)
	{
		for (int i = 0; i < list.Count; ++i) if (list[i] != null && list[i].Equals(ev)) { list.RemoveAt(i); return true; }
		return false;
	}
}
