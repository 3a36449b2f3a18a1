// Stand-in for the Unity engine: assets (Resources, prefabs, AssetBundle, WWW, Caching, materials, textures, clips).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal byte[] data = new byte[0];
		public string text { get { string s = Encoding.UTF8.GetString(data); return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s; } }
		public byte[] bytes { get { return data; } }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : allowSceneActivation ? 0f : 0.9f; } }
		public int priority { get; set; }
		public bool allowSceneActivation { get; set; } = true;
	}
	public sealed class ResourceRequest : AsyncOperation
	{
		internal Object result;
		public Object asset { get { return result; } }
	}

	public static class Resources
	{
		static Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		internal static void Reset() { cache.Clear(); }

		public static Object Load(string path) { return Load(path, null); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		/// <summary>
		/// Unlike Unity, which returns null where no asset exists, this gives a matching data file
		/// from Assets/Resources on disk, a cached blank for other asset types, and a prefab
		/// template for objects and components; Load("UI/Foo", typeof(Texture2D)) thus gives a 2 by
		/// 2 Texture2D named Foo, the same one on every later call.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			if (type == null || type.IsAssignableFrom(typeof(TextAsset)))
			{
				string file = DataFile(path);
				if (file != null) return new TextAsset { name = Path.GetFileNameWithoutExtension(file), data = File.ReadAllBytes(file) };
			}
			if (type == typeof(Object)) type = null;
			string seg = path.Substring(path.LastIndexOf('/') + 1);
			bool objType = type != null && !typeof(GameObject).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type);
			if (objType && !typeof(TextAsset).IsAssignableFrom(type))
			{
				Object o;
				if (!cache.TryGetValue(type.Name + ":" + path, out o)) cache[type.Name + ":" + path] = o = Prefabs.Blank(type, seg);
				return o;
			}
			if (objType) return null;
			GameObject go = Prefabs.ForPath(path) ?? Prefabs.Template(path, seg, new string[0]);
			return type != null && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : go;
		}
		static string DataFile(string path)
		{
			string dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			string seg = Path.GetFileName(path);
			return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault(f => Path.GetExtension(f) != ".cs" && Path.GetExtension(f) != ".meta"
				&& string.Equals(Path.GetFileNameWithoutExtension(f), seg, StringComparison.OrdinalIgnoreCase));
		}
		public static Object[] LoadAll(string path) { Object o = Load(path); return o != null ? new[] { o } : new Object[0]; }
		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, null); }
		/// <summary>
		/// The asset is loaded at once; the request is only marked done by a callback queued on
		/// World.nextFrame.
		/// </summary>
		public static ResourceRequest LoadAsync(string path, Type type) { var r = new ResourceRequest { result = Load(path, type) }; World.nextFrame.Add(() => r.done = true); return r; }
		public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); World.nextFrame.Add(() => op.done = true); return op; }
		public static void UnloadAsset(Object assetToUnload) { }
	}

	// Builds the prefab templates: inactive objects outside the scene, made from the game's classes and the PrefabTable.
	internal static class Prefabs
	{
		static Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		static HashSet<string> building = new HashSet<string>();
		internal static void Reset() { cache.Clear(); }

		internal static GameObject ForPath(string path)
		{
			string[] line = PrefabTable.Prefab(path);
			if (line != null) return Template(path, path.Substring(path.LastIndexOf('/') + 1), line.Skip(1));
			string seg = path.Substring(path.LastIndexOf('/') + 1);
			Type t = World.FindType(seg);
			return t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract ? Template(path, seg, new[] { seg }) : null;
		}
		internal static GameObject Template(string key, string name, IEnumerable<string> typeNames)
		{
			GameObject go;
			if (cache.TryGetValue(key, out go) && go != null) return go;
			if (!building.Add(key)) return null;
			go = Build(name, Resolve(typeNames), null, new List<Type>(), 0, typeNames);
			building.Remove(key);
			go.selfActive = true;
			cache[key] = go;
			return go;
		}
		internal static Object Blank(Type type, string name)
		{
			if (typeof(Component).IsAssignableFrom(type)) return Build(name, new[] { type }, null, new List<Type>(), 0).GetComponent(type);
			if (type == typeof(GameObject) || type == typeof(Object)) return Template("blank:" + name, name, new string[0]);
			var o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}
		static Type[] Resolve(IEnumerable<string> names)
		{
			return names.Where(n => !n.Contains('=')).Select(n => { Type t = World.FindType(n); if (t == null) Debug.LogWarning("PrefabTable: no type " + n); return t; }).Where(t => t != null).ToArray();
		}

		static int budget = 2000;
		static GameObject Build(string name, Type[] types, Transform parent, List<Type> path, int depth, IEnumerable<string> values = null)
		{
			// A build with no parent resets the count to 2000 and each child build takes one; at
			// zero, or from nesting depth 8, fields are left unfilled, and once it is zero Child
			// builds nothing more.
			budget = parent == null ? 2000 : budget - 1;
			var go = new GameObject(name, parent == null);
			if (parent != null) { go.transform.par = parent; parent.children.Add(go.transform); }
			foreach (Type t in types) if (go.GetComponent(t) == null || t == typeof(Transform)) go.AddComponent(t);
			foreach (string[] l in PrefabTable.Lines.Where(l => l[0][0] == '+' && types.Any(t => t.Name == l[0].Substring(1))))
				Build(l[1], Resolve(l.Skip(2)), go.transform, path, depth + 1, l.Skip(2));
			var inner = new List<Type>(path);
			inner.AddRange(types);
			if (depth < 8 && budget > 0) foreach (Component c in go.comps.ToArray()) Fill(c, go, inner, depth);
			if (values != null) Values(go, values);
			return go;
		}

		// "member=value" among a line's types: the first component in the object or under it with that member takes the value;
		// a list member (a tween's onFinished) gets an entry calling that method on the nearest object up the hierarchy that has it.
		static void Values(GameObject go, IEnumerable<string> values)
		{
			foreach (string[] kv in values.Where(n => n.Contains('=')).Select(n => n.Split(new[] { '=' }, 2)))
			{
				Component c = go.GetComponentsInChildren(typeof(Component), true).First(x => x.GetType().GetMember(kv[0]).Length > 0);
				FieldInfo f = c.GetType().GetField(kv[0]);
				PropertyInfo p = c.GetType().GetProperty(kv[0]);
				Type t = f != null ? f.FieldType : p.PropertyType;
				if (typeof(System.Collections.IList).IsAssignableFrom(t))
				{
					Component to = null;
					for (Transform up = go.transform; to == null; up = up.parent) to = up.gameObject.comps.FirstOrDefault(x => x.GetType().GetMethods().Any(m => m.Name == kv[1]));
					((System.Collections.IList)f.GetValue(c)).Add(Activator.CreateInstance(t.GetGenericArguments()[0], to, kv[1]));
					continue;
				}
				// For example "offset=0,1.5,2" sets a Vector3 (0, 1.5, 2) and four numbers make a
				// Vector4; an enum is set by member name, and anything else is converted with the
				// invariant culture, so "1.5" reads the same in any locale.
				float[] n = t == typeof(Vector3) || t == typeof(Vector4) ? kv[1].Split(',').Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray() : null;
				object v = t.IsEnum ? Enum.Parse(t, kv[1]) : n != null ? (n.Length > 3 ? (object)new Vector4(n[0], n[1], n[2], n[3]) : new Vector3(n[0], n[1], n[2])) : Convert.ChangeType(kv[1], t, System.Globalization.CultureInfo.InvariantCulture);
				if (f != null) f.SetValue(c, v); else p.SetValue(c, v);
			}
		}

		static void Fill(Component c, GameObject go, List<Type> path, int depth)
		{
			if (c.GetType().Assembly == typeof(Object).Assembly) return;
			foreach (FieldInfo f in World.Fields(c.GetType()))
			{
				// Fields hidden in the inspector were never set in the editor.
				if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsDefined(typeof(HideInInspector), true) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true))) continue;
				string[] line = PrefabTable.Field(c.GetType(), f.Name);
				Type ft = f.FieldType;
				// An array or List field is filled only when its PrefabTable line gives a count
				// and the collection is still empty: a count of 3 builds children named after the
				// field with 0, 1 and 2 appended, each from the types listed after the count.
				Type et = ft.IsArray ? ft.GetElementType() : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
				int n;
				if (et != null)
				{
					var cur = f.GetValue(c) as System.Collections.ICollection;
					if (line == null || line.Length < 2 || !int.TryParse(line[1], out n) || (cur != null && cur.Count > 0)) continue;
					var items = new List<object>();
					for (int i = 0; i < n; i++) items.Add(Child(go, f.Name + i, et, line.Skip(2).ToArray(), path, depth));
					if (ft.IsArray)
					{
						Array a = Array.CreateInstance(et, n);
						for (int i = 0; i < n; i++) a.SetValue(items[i], i);
						f.SetValue(c, a);
					}
					else
					{
						var l = (System.Collections.IList)Activator.CreateInstance(ft);
						foreach (object o in items) l.Add(o);
						f.SetValue(c, l);
					}
				}
				else if (line != null && line.Length > 1 && line[1] == "asset" && (f.GetValue(c) as Object) == null)
				{
					// A reference to a prefab asset, outside the scene.
					GameObject asset = Template("asset:" + line[0], f.Name, line.Length > 2 ? line.Skip(2) : new[] { ft.Name });
					if (asset != null) f.SetValue(c, ft == typeof(GameObject) ? (object)asset : asset.GetComponent(ft));
				}
				else if (line != null && line.Length > 2 && line[1] == "with" && (f.GetValue(c) as Object) == null)
				{
					// On the object of another field (built before it), as its component of this field's type.
					Component other = World.Fields(c.GetType()).First(h => h.Name == line[2]).GetValue(c) as Component;
					if (other != null) f.SetValue(c, ft == typeof(GameObject) ? (object)other.gameObject : other.GetComponent(ft) ?? other.gameObject.AddComponent(ft));
				}
				else if (line != null && line.Length > 1 && line[1] == "self")
					f.SetValue(c, ft == typeof(GameObject) ? (object)go : go.GetComponent(ft));
				else if (line != null && line.Length > 2 && line[1] == "in" && (f.GetValue(c) as Object) == null)
					f.SetValue(c, Under(c, go, f, path, depth));
				else if ((ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft)) && (f.GetValue(c) as Object) == null)
				{
					// Two fields of one of the game's types are two objects (the red and the blue player's panels).
					bool several = ft.Assembly == c.GetType().Assembly && World.Fields(c.GetType()).Count(h => h.FieldType == ft) > 1;
					f.SetValue(c, Child(go, f.Name, ft, line != null ? line.Skip(1).ToArray() : several ? new[] { ft.Name } : null, path, depth));
				}
			}
		}

		// The child for a field, under the object of the field its line names after "in" (built first, where its own line says, if not yet).
		static object Under(Component c, GameObject go, FieldInfo f, List<Type> path, int depth)
		{
			string[] line = PrefabTable.Field(c.GetType(), f.Name);
			if (line == null || line.Length < 3 || line[1] != "in") return Child(go, f.Name, f.FieldType, line != null ? line.Skip(1).ToArray() : null, path, depth);
			FieldInfo hf = World.Fields(c.GetType()).First(h => h.Name == line[2]);
			Object host = hf.GetValue(c) as Object;
			if (host == null) hf.SetValue(c, host = (Object)Under(c, go, hf, path, depth));
			GameObject hostGo = host is Component ? ((Component)host).gameObject : (GameObject)host;
			return Child(hostGo, f.Name, f.FieldType, line.Length > 3 ? line.Skip(3).ToArray() : null, path, depth);
		}

		static object Child(GameObject parent, string name, Type ft, string[] typeNames, List<Type> path, int depth)
		{
			Type[] types = typeNames != null ? Resolve(typeNames) : new Type[0];
			if (types.Length == 0 && ft != typeof(GameObject) && ft != typeof(Transform)) types = new[] { ft };
			if (typeNames == null && (ft.IsAbstract || ft.IsInterface)) return null;
			if (types.Any(t => path.Contains(t) && t.Assembly != typeof(Object).Assembly))
			{
				// A reference back to an enclosing object of that type (set in the editor).
				for (Transform t = parent.transform; t != null && typeof(Component).IsAssignableFrom(ft); t = t.par)
					if (t.gameObject.GetComponent(ft) != null) return t.gameObject.GetComponent(ft);
				return null;
			}
			if (budget <= 0) return null;
			// A reference to the one object of the game's type elsewhere in the prefab (set in the editor).
			if (typeNames == null && typeof(MonoBehaviour).IsAssignableFrom(ft) && ft.Assembly.GetName().Name == "Assembly-CSharp") { Transform top = parent.transform; while (top.parent != null) top = top.parent; Component same = top.GetComponentsInChildren(ft, true).FirstOrDefault(); if (same != null) return same; }
			GameObject child = Build(name, types, parent.transform, path, depth + 1, typeNames);
			if (ft == typeof(GameObject)) return child;
			return child.GetComponent(ft);
		}
	}

	public class AssetBundle : Object
	{
		internal string path;
		public Object mainAsset { get { return Load(Path.GetFileNameWithoutExtension(path ?? name)); } }
		public Object Load(string name) { return Load(name, typeof(GameObject)); }
		/// <summary>
		/// The bundle's file is never read: every load is answered from the prefab templates by
		/// name, and Contains is always true, whereas Unity looks inside the bundle.
		/// </summary>
		public Object Load(string name, Type type)
		{
			if (type == null || type == typeof(GameObject) || type == typeof(Object)) return Prefabs.ForPath(name) ?? Prefabs.Template("blank:" + name, name, new string[0]);
			return Prefabs.Blank(type, name);
		}
		public T Load<T>(string name) where T : Object { return (T)Load(name, typeof(T)); }
		public AssetBundleRequest LoadAsync(string name, Type type) { var r = new AssetBundleRequest { result = Load(name, type) }; World.nextFrame.Add(() => r.done = true); return r; }
		public Object[] LoadAll() { return new[] { mainAsset }; }
		public bool Contains(string name) { return true; }
		public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
		public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return new AssetBundle { name = "memory" }; }
		public static AssetBundle CreateFromFile(string path) { return File.Exists(path) ? new AssetBundle { path = path, name = Path.GetFileName(path) } : null; }
	}
	public sealed class AssetBundleRequest : AsyncOperation
	{
		internal Object result;
		public Object asset { get { return result; } }
	}

	public class WWW : IDisposable
	{
		string address, err;
		byte[] data;
		bool done;
		AssetBundle bundle;
		Texture2D tex;

		public WWW(string url) : this(url, -1) { }
		public WWW(string url, WWWForm form) : this(url, -1) { }
		public WWW(string url, byte[] postData) : this(url, -1) { }
		WWW(string url, int version)
		{
			address = url;
			World.nextFrame.Add(() =>
			{
				string file = FileOf(url);
				if (file == null) err = "Could not resolve host: there is no network";
				else if (!File.Exists(file)) err = "Couldn't open file " + file;
				else data = File.ReadAllBytes(file);
				if (data != null && version >= 0) Caching.Add(url + "#" + version);
				done = true;
			});
		}
		static string FileOf(string url)
		{
			string jar = "jar:file://" + Application.dataPath + "!/assets/";
			if (url.StartsWith(jar)) return Path.Combine(Application.dataPath, "StreamingAssets", url.Substring(jar.Length));
			if (url.StartsWith("file://")) return url.Substring(7);
			if (url.StartsWith("http://") || url.StartsWith("https://")) return null;
			return url;
		}
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url, version); }
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url, version); }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s); }

		public string url { get { return address; } }
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : 0f; } }
		public float uploadProgress { get { return done ? 1f : 0f; } }
		public string error { get { return err; } }
		public byte[] bytes { get { return data ?? new byte[0]; } }
		public int bytesDownloaded { get { return data != null ? data.Length : 0; } }
		public string text { get { string s = Encoding.UTF8.GetString(bytes); return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s; } }
		public AssetBundle assetBundle { get { if (bundle == null && data != null) bundle = new AssetBundle { path = FileOf(address), name = Path.GetFileName(FileOf(address)) }; return bundle; } }
		/// <summary>
		/// A 2 by 2 blank named after the address; the received bytes are not decoded, unlike
		/// Unity.
		/// </summary>
		public Texture2D texture { get { if (tex == null) tex = new Texture2D(2, 2) { name = Path.GetFileName(address) }; return tex; } }
		public AudioClip audioClip { get { return new AudioClip { name = Path.GetFileName(address) }; } }
		public Dictionary<string, string> responseHeaders { get { return new Dictionary<string, string>(); } }
		public void Dispose() { }
	}

	public sealed class WWWForm
	{
		internal Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
		public void AddField(string fieldName, int i) { fields[fieldName] = i.ToString(); }
		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(kv => kv.Key + "=" + kv.Value))); } }
	}

	public static class Caching
	{
		// What is cached stays with the data folder, as the app's cache on the device.
		internal static HashSet<string> cached = new HashSet<string>();
		static string Index { get { return Path.Combine(Application.temporaryCachePath, "versions.txt"); } }
		internal static void Load() { cached = new HashSet<string>(File.Exists(Index) ? File.ReadAllLines(Index) : new string[0]); }
		internal static void Add(string key) { cached.Add(key); Directory.CreateDirectory(Application.temporaryCachePath); File.WriteAllLines(Index, cached); }
		public static bool ready { get { return true; } }
		public static bool enabled { get { return true; } set { } }
		public static bool CleanCache() { cached.Clear(); if (File.Exists(Index)) File.Delete(Index); return true; }
		public static bool IsVersionCached(string url, int version) { return cached.Contains(url + "#" + version); }
	}

	public class Shader : Object
	{
		static Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		/// <summary>
		/// Never null: an unknown name makes and keeps a new shader of that name, where Unity
		/// returns null.
		/// </summary>
		public static Shader Find(string name) { Shader s; if (!shaders.TryGetValue(name, out s)) shaders[name] = s = new Shader { name = name }; return s; }
		public bool isSupported { get { return true; } }
		public int renderQueue { get; set; }
	}

	public class Material : Object
	{
		Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader { get; set; }
		public int renderQueue { get; set; }
		internal Material() { }
		public Material(Material source) { name = source.name; shader = source.shader; renderQueue = source.renderQueue; props = new Dictionary<string, object>(source.props); }
		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(string contents) { }
		T Get<T>(string p, T def) { object o; return props.TryGetValue(p, out o) ? (T)o : def; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return Get("_MainTex_ST", Vector2.one); } set { props["_MainTex_ST"] = value; } }
		public void SetColor(string p, Color c) { props[p] = c; }
		public Color GetColor(string p) { return Get(p, Color.white); }
		public void SetTexture(string p, Texture t) { props[p] = t; }
		public Texture GetTexture(string p) { return Get<Texture>(p, null); }
		public void SetFloat(string p, float v) { props[p] = v; }
		public float GetFloat(string p) { return Get(p, 0f); }
		public void SetInt(string p, int v) { props[p] = (float)v; }
		public int GetInt(string p) { return (int)Get(p, 0f); }
		public void SetVector(string p, Vector4 v) { props[p] = v; }
		public Vector4 GetVector(string p) { return Get(p, Vector4.zero); }
		public void SetTextureOffset(string p, Vector2 v) { props[p + "_Offset"] = v; }
		public Vector2 GetTextureOffset(string p) { return Get(p + "_Offset", Vector2.zero); }
		/// <summary>
		/// _Color and _MainTex always count as present and other names only once set, where Unity
		/// asks the shader.
		/// </summary>
		public bool HasProperty(string p) { return props.ContainsKey(p) || p == "_Color" || p == "_MainTex"; }
		public void CopyPropertiesFromMaterial(Material m) { props = new Dictionary<string, object>(m.props); }
	}

	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, ETC_RGB4 = 34 }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, Default = 7 }

	public class Texture : Object
	{
		internal int w = 2, h = 2;
		public virtual int width { get { return w; } set { w = value; } }
		public virtual int height { get { return h; } set { h = value; } }
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		internal Texture2D() { }
		public Texture2D(int width, int height) { w = width; h = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { w = width; h = height; this.format = format; }
		public TextureFormat format { get; private set; }
		Color[] Pix() { return pixels ?? (pixels = new Color[w * h]); }
		/// <summary>
		/// Coordinates outside the texture are always clamped to the edge, whatever wrapMode is: on
		/// a 4 by 4 texture SetPixel(9, -1) writes index 3 (row 0, column 3).
		/// </summary>
		public void SetPixel(int x, int y, Color c) { Pix()[Mathf.Clamp(y, 0, h - 1) * w + Mathf.Clamp(x, 0, w - 1)] = c; }
		public Color GetPixel(int x, int y) { return Pix()[Mathf.Clamp(y, 0, h - 1) * w + Mathf.Clamp(x, 0, w - 1)]; }
		public Color[] GetPixels() { return (Color[])Pix().Clone(); }
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public bool Resize(int width, int height) { w = width; h = height; pixels = null; return true; }
		public bool LoadImage(byte[] data)
		{
			// PNG header: width and height at bytes 16..23.
			if (data == null || data.Length < 24) return false;
			// Any data of at least 24 bytes is accepted and gives a size from those bytes, with no
			// pixels decoded, whereas Unity decodes the PNG or JPEG image.
			w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			pixels = null;
			return true;
		}
		public byte[] EncodeToPNG() { return new byte[0]; }
		/// <summary>
		/// A new 4 by 4 texture on each call, whose pixels start as default Color (clear black),
		/// not white or black as in Unity.
		/// </summary>
		public static Texture2D whiteTexture { get { return new Texture2D(4, 4) { name = "white" }; } }
		public static Texture2D blackTexture { get { return new Texture2D(4, 4) { name = "black" }; } }
	}

	public class RenderTexture : Texture
	{
		bool created;
		internal RenderTexture() { }
		public RenderTexture(int width, int height, int depth) { w = width; h = height; this.depth = depth; }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { }
		public int depth { get; set; }
		public static RenderTexture active { get; set; }
		public bool Create() { created = true; return true; }
		public void Release() { created = false; }
		public bool IsCreated() { return created; }
		public static RenderTexture GetTemporary(int width, int height, int depth = 0) { return new RenderTexture(width, height, depth); }
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public class Font : Object
	{
		public Material material { get; set; }
		public bool dynamic { get { return true; } }
		internal Font() { }
		public Font(string name) { this.name = name; }
		public bool HasCharacter(char c) { return true; }
		public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal) { }
	}
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Vector2[] uv2 = new Vector2[0];
		public Color[] colors = new Color[0];
		public Color32[] colors32 = new Color32[0];
		public int[] triangles = new int[0];
		public Bounds bounds;
		public int vertexCount { get { return vertices.Length; } }
		public void Clear() { Clear(true); }
		/// <summary>
		/// The flag is ignored and uv2 and colors32 keep their values, while Unity clears all the
		/// mesh's vertex data.
		/// </summary>
		public void Clear(bool keepVertexLayout) { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			var b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
			bounds = b;
		}
		public void RecalculateNormals() { normals = vertices.Select(v => Vector3.up).ToArray(); }
		public void MarkDynamic() { }
		public void Optimize() { }
	}

	public class AudioClip : Object
	{
		internal float len;
		public float length { get { return len; } }
		public int samples { get { return (int)(len * frequency); } }
		public int channels { get { return 1; } }
		public int frequency { get { return 44100; } }
		public bool isReadyToPlay { get { return true; } }
	}

	public class AnimationClip : Object
	{
		internal float len = 1f;
		public float length { get { return len; } }
		public float frameRate { get; set; } = 30f;
		public WrapMode wrapMode { get; set; }
		public bool legacy { get; set; } = true;
	}

	public class PhysicMaterial : Object
	{
		public float dynamicFriction { get; set; }
		public float staticFriction { get; set; }
		public float bounciness { get; set; }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(string className) { return CreateInstance(World.FindType(className)); }
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}
}
