// Stand-in for the Unity engine: the world (scene objects, lifecycle messages, coroutines, invokes, destroys, frames).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal class InvokeEntry { public MonoBehaviour owner; public string method; public float at, rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static List<Action> nextFrame = new List<Action>();
		static List<Object> pendingDestroy = new List<Object>();
		static List<KeyValuePair<Object, float>> delayedDestroy = new List<KeyValuePair<Object, float>>();
		internal static string pendingLevel;
		internal static AsyncOperation pendingOp;
		static bool endPhase;

		internal static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null) DestroyNow(g);
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); nextFrame.Clear();
			pendingDestroy.Clear(); delayedDestroy.Clear(); pendingLevel = null; pendingOp = null;
		}

		// ---- types and messages ----
		static Dictionary<string, Type> types = new Dictionary<string, Type>();
		static bool gameLoaded;
		internal static Type FindType(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			if (!gameLoaded) { gameLoaded = true; try { Assembly.Load("Assembly-CSharp"); } catch (Exception) { } }
			var all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } })
				.Where(x => x.Name == name && !x.IsNested).ToList();
			t = all.FirstOrDefault(x => x.Namespace == null) ?? all.FirstOrDefault();
			if (t != null) types[name] = t;
			return t;
		}

		static Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static MethodInfo FindMethod(Type type, string name, bool hasArg)
		{
			MethodInfo[] ms;
			if (!methods.TryGetValue((type, name), out ms))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
				methods[(type, name)] = ms = list.ToArray();
			}
			if (ms.Length == 0) return null;
			return ms.FirstOrDefault(m => m.GetParameters().Length == (hasArg ? 1 : 0)) ?? ms[0];
		}
		internal static bool HasMethod(MonoBehaviour mb, string name) { return FindMethod(mb.GetType(), name, false) != null; }

		// Calls a method by name; returns its result (an IEnumerator is not started here).
		internal static object Call(MonoBehaviour mb, string name, object arg, bool hasArg, bool required)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, hasArg);
			if (m == null) { if (required) Debug.LogError("Method " + name + " not found on " + mb.GetType().Name); return null; }
			ParameterInfo[] ps = m.GetParameters();
			object[] a = null;
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				a = new object[] { hasArg ? arg : pt.IsValueType ? Activator.CreateInstance(pt) : null };
			}
			try { return m.Invoke(mb, a); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogError("Failed to call " + name + " of " + mb.GetType().Name + ": " + e.Message); }
			return null;
		}
		internal static bool Message(MonoBehaviour mb, string name) { return Message(mb, name, null, false); }
		internal static bool Message(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			if (FindMethod(mb.GetType(), name, hasArg) == null) return false;
			object r = Call(mb, name, arg, hasArg, false);
			if (r is IEnumerator && !mb.destroyed && mb.go.activeInHierarchy) StartCoroutine(mb, (IEnumerator)r, name);
			return true;
		}
		internal static bool Send(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options)
		{
			bool any = false;
			if (go.activeInHierarchy)
				foreach (Component c in go.comps.ToArray())
					if (c is MonoBehaviour && !c.destroyed) any |= Message((MonoBehaviour)c, name, arg, hasArg);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
			return any;
		}

		// ---- components and activation ----
		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == null) { Debug.LogError("AddComponent: type not found"); return null; }
			if (type == typeof(Transform)) return go.transform;
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (t != null && go.GetComponent(t) == null) AddComponent(go, t);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.comps.Add(c);
			if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
			else if (go.activeInHierarchy) c.OnActivate();
			return c;
		}

		// Brings a behaviour's Awake/OnEnable/OnDisable up to date with its object's state.
		internal static void Refresh(MonoBehaviour mb)
		{
			bool live = !mb.destroyed && mb.go.activeInHierarchy;
			if (live && !mb.awoken)
			{
				mb.awoken = true;
				behaviours.Add(mb);
				Message(mb, "Awake");
				live = !mb.destroyed && mb.go.activeInHierarchy;
			}
			if (live && mb.enabled && !mb.onEnabled) { mb.onEnabled = true; Message(mb, "OnEnable"); }
			else if ((!live || !mb.enabled) && mb.onEnabled) { mb.onEnabled = false; Message(mb, "OnDisable"); }
		}
		internal static void EnabledChanged(MonoBehaviour mb) { if (mb.go != null && mb.awoken) Refresh(mb); }

		internal static void ChangeActivation(GameObject go, Action change, bool fresh = false)
		{
			var before = new HashSet<GameObject>(go.transform.SelfAndDescendants().Select(t => t.gameObject).Where(g => !fresh && g.activeInHierarchy));
			change();
			foreach (Transform t in go.transform.SelfAndDescendants().ToList())
			{
				GameObject g = t.gameObject;
				bool live = g.activeInHierarchy;
				foreach (Component c in g.comps.ToArray())
				{
					var mb = c as MonoBehaviour;
					if (live && !before.Contains(g) && !c.destroyed && mb == null) c.OnActivate();
					if (mb == null || c.destroyed) continue;
					if (!live) StopCoroutines(mb, x => true);
					if (live || mb.onEnabled) Refresh(mb);
				}
			}
		}

		// ---- finding ----
		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed && !g.transform.root.gameObject.template); }
		internal static IEnumerable<Object> FindObjects(Type type)
		{
			foreach (GameObject g in SceneObjects().ToList())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) yield return g;
				foreach (Component c in g.comps.ToArray())
					if (type.IsInstanceOfType(c) && !c.destroyed) yield return c;
			}
		}
		internal static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject g in SceneObjects())
			{
				if (!g.activeInHierarchy) continue;
				Transform t = g.transform;
				int i = parts.Length - 1;
				while (i >= 0 && t != null && t.name == parts[i]) { t = t.parent; i--; }
				if (i < 0 && (!rooted || t == null)) return g;
			}
			return null;
		}

		// ---- instantiate ----
		internal static Object Instantiate(Object original, Vector3? pos, Quaternion? rot, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (src == null)
			{
				Object o = original.CloneRaw();
				o.name = original.name + "(Clone)";
				return o;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneGo(src, map);
			foreach (Object c in map.Values.ToList()) if (c is Component && !(c is Transform)) { Remap(c, map); ((Component)c).OnCloned(); }
			root.name = src.name + "(Clone)";
			if (parent != null) { root.transform.par = parent; parent.children.Add(root.transform); }
			if (pos.HasValue) { root.transform.position = pos.Value; root.transform.rotation = rot.Value; }
			ChangeActivation(root, () => { }, true);
			return original is GameObject ? root : map[original];
		}

		static GameObject CloneGo(GameObject src, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name, false);
			g.tag = src.tag; g.layer = src.layer; g.selfActive = src.selfActive;
			map[src] = g; map[src.transform] = g.transform;
			g.transform.CopyLocal(src.transform);
			foreach (Component c in src.comps)
			{
				if (c is Transform || c.destroyed) continue;
				var cc = (Component)c.CloneRaw();
				cc.go = g;
				var mb = cc as MonoBehaviour;
				if (mb != null) mb.awoken = mb.started = mb.onEnabled = false;
				g.comps.Add(cc);
				map[c] = cc;
			}
			foreach (Transform ch in src.transform.children)
			{
				if (ch.destroyed) continue;
				GameObject cg = CloneGo(ch.gameObject, map);
				cg.transform.par = g.transform;
				g.transform.children.Add(cg.transform);
			}
			return g;
		}

		static Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		internal static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] fs;
			if (!fieldCache.TryGetValue(type, out fs))
			{
				var list = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
				fieldCache[type] = fs = list.ToArray();
			}
			return fs;
		}

		// Points references into the cloned hierarchy at the clones; arrays and lists get their own copies.
		// What Unity doesn't serialize (dictionaries, delegates, plain classes) a script's clone gets new, as its constructor makes it.
		static void Remap(object obj, Dictionary<Object, Object> map)
		{
			object fresh = null;
			foreach (FieldInfo f in Fields(obj.GetType()))
			{
				object v = f.GetValue(obj);
				if (v == null) continue;
				Object mapped;
				if (v is Object) { if (map.TryGetValue((Object)v, out mapped)) f.SetValue(obj, mapped); }
				else if (obj is MonoBehaviour && !v.GetType().IsValueType && !(v is string) && (v is IDictionary || v is Delegate || !v.GetType().IsSerializable))
					f.SetValue(obj, f.GetValue(fresh = fresh ?? Activator.CreateInstance(obj.GetType(), true)));
				else if (v is Array)
				{
					var a = (Array)((Array)v).Clone();
					if (!a.GetType().GetElementType().IsValueType)
						for (int i = 0; i < a.Length; i++) if (a.GetValue(i) is Object && map.TryGetValue((Object)a.GetValue(i), out mapped)) a.SetValue(mapped, i);
					f.SetValue(obj, a);
				}
				else if (v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
				{
					var l = (IList)Activator.CreateInstance(v.GetType(), v);
					for (int i = 0; i < l.Count; i++)
						if (l[i] is Object && map.TryGetValue((Object)l[i], out mapped)) l[i] = mapped;
						else if (l[i] != null && !(l[i] is Object) && l[i].GetType().IsClass && l[i].GetType().IsSerializable && !(l[i] is string))
						{
							// A serialized class (an NGUI EventDelegate) is copied, its references pointed into the clone too.
							object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l[i], null);
							Remap(copy, map);
							l[i] = copy;
						}
					f.SetValue(obj, l);
				}
			}
		}

		// ---- destroy ----
		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			if (t > 0f) delayedDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			else if (!obj.destroyPending) { obj.destroyPending = true; pendingDestroy.Add(obj); }
		}
		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is Transform) { Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead."); return; }
			var go = obj as GameObject;
			if (go != null)
			{
				var all = go.transform.SelfAndDescendants().Select(t => t.gameObject).ToList();
				foreach (GameObject g in all) foreach (Component c in g.comps.ToArray()) DisableComp(c);
				foreach (GameObject g in all) foreach (Component c in g.comps.ToArray()) KillComp(c);
				foreach (GameObject g in all) g.destroyed = true;
				if (go.transform.par != null) go.transform.par.children.Remove(go.transform);
				objects.RemoveAll(g => g.destroyed);
			}
			else if (obj is Component)
			{
				var c = (Component)obj;
				DisableComp(c); KillComp(c);
				c.go.comps.Remove(c);
			}
			else obj.destroyed = true;
		}
		static void DisableComp(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb != null && mb.onEnabled) { mb.onEnabled = false; Message(mb, "OnDisable"); }
		}
		static void KillComp(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.awoken) Message(mb, "OnDestroy");
				StopCoroutines(mb, x => true);
				invokes.RemoveAll(i => i.owner == (object)mb);
				behaviours.Remove(mb);
			}
			c.destroyed = true;
		}

		// ---- coroutines and invokes ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = mb, methodName = name, root = routine };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines) if (c.owner == (object)mb && which(c)) c.done = true;
			coroutines.RemoveAll(c => c.done);
		}
		static void Step(Coroutine c)
		{
			c.wait = null;
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); c.done = true; break; }
				if (c.done) break;
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; break; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.wait = y;
				c.readyFrame = Time.frameCount + (y is WaitForEndOfFrame && !endPhase ? 0 : 1);
				if (y is WaitForSeconds) c.until = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
			coroutines.Remove(c);
			foreach (Coroutine w in coroutines.ToArray()) if (w.wait == c && !w.done && !endPhase && w.readyFrame <= Time.frameCount) Step(w);
		}
		static bool Ready(Coroutine c)
		{
			object w = c.wait;
			if (w is WaitForEndOfFrame) return endPhase && Time.frameCount >= c.readyFrame;
			if (endPhase || Time.frameCount < c.readyFrame) return false;
			if (w is WaitForSeconds) return Time.time + 1e-4f >= c.until;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			// Any other yielded value, WaitForFixedUpdate included, resumes on the next frame
			// after Update. Unity resumes WaitForFixedUpdate after the fixed step instead.
			return true;
		}
		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed) { c.done = true; coroutines.Remove(c); continue; }
				if (c.owner.go.activeInHierarchy && Ready(c)) Step(c);
			}
		}
		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
		{
			invokes.Add(new InvokeEntry { owner = mb, method = method, at = Time.time + time, rate = rate });
		}
		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (!invokes.Contains(e) || Time.time < e.at || !e.owner.go.activeInHierarchy) continue;
				if (e.rate > 0f) e.at += e.rate; else invokes.Remove(e);
				Message(e.owner, e.method);
			}
		}

		// ---- frame ----
		static void EachLive(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.onEnabled && mb.started && mb.go.activeInHierarchy) Message(mb, message);
		}
		// Start() of scripts enabled since the last frame, before any Update (or input) of this one.
		internal static void RunStarts()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.onEnabled && !mb.started && mb.go.activeInHierarchy) { mb.started = true; Message(mb, "Start"); }
		}

		internal static void Frame()
		{
			Time.Advance();
			Input.NextFrame();
			Action[] acts = nextFrame.ToArray();
			nextFrame.Clear();
			foreach (Action a in acts) a();
			// Trigger messages go out before Start here, so a script enabled since the last frame
			// can get OnTriggerEnter before its Start. In Unity, physics runs in the fixed step
			// after Start.
			Physics.StepTriggers();
			RunStarts();
			// FixedUpdate runs exactly once per frame, just before Update. Unity runs it on a
			// fixed timestep, so zero, one or several times per frame depending on frame length.
			EachLive("FixedUpdate");
			EachLive("Update");
			foreach (GameObject g in SceneObjects().ToList())
				if (g.activeInHierarchy) foreach (Component c in g.comps.ToArray()) if (!c.destroyed) c.EngineUpdate();
			RunCoroutines();
			RunInvokes();
			EachLive("LateUpdate");
			endPhase = true;
			RunCoroutines();
			endPhase = false;
			Object[] dead = pendingDestroy.ToArray();
			pendingDestroy.Clear();
			foreach (KeyValuePair<Object, float> d in delayedDestroy.ToArray())
				if (Time.time >= d.Value) { delayedDestroy.Remove(d); DestroyNow(d.Key); }
			foreach (Object o in dead) DestroyNow(o);
			if (pendingLevel != null && (pendingOp == null || pendingOp.allowSceneActivation))
			{
				string lvl = pendingLevel;
				AsyncOperation op = pendingOp;
				pendingLevel = null; pendingOp = null;
				LoadLevel(lvl);
				if (op != null) op.done = true;
			}
		}

		// ---- scenes ----
		internal static void LoadLevel(string name)
		{
			foreach (GameObject g in SceneObjects().Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(g);
			Application.loaded = name;
			Time.levelStart = Time.time;
			PrefabTable.BuildScene(name);
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.go.activeInHierarchy) Message(mb, "OnLevelWasLoaded", Application.loadedLevel, true);
		}

		internal static void SendAll(string message, object arg, bool hasArg)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.go.activeInHierarchy) Message(mb, message, arg, hasArg);
		}
	}
}
