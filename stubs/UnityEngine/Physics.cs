// Stand-in for the Unity engine: Physics (raycasts against collider bounds, trigger messages) and LayerMask.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct LayerMask
	{
		static List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
		int mask;
		public int value { get { return mask; } set { mask = value; } }
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int i) { return new LayerMask { mask = i }; }
		// Layers of the game's own project settings get numbers from 8 up as they are first named.
		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			// Unity returns -1 for a name that is not set up as a layer. This stub instead adds
			// any unknown non-empty name as a new layer while fewer than 32 exist, so a misspelt
			// name still gets a layer.
			if (!names.Contains(layerName)) { if (names.Count >= 32) return -1; names.Add(layerName); }
			return names.IndexOf(layerName);
		}
		public static string LayerToName(int layer) { return layer >= 0 && layer < names.Count ? names[layer] : ""; }
		public static int GetMask(params string[] layerNames) { int m = 0; foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; } return m; }
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 4;
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
		static HashSet<long> ignoredPairs = new HashSet<long>(), ignoredLayers = new HashSet<long>(), touching = new HashSet<long>();
		static Dictionary<int, Collider> byId = new Dictionary<int, Collider>();
		internal static void Reset() { ignoredPairs.Clear(); ignoredLayers.Clear(); touching.Clear(); byId.Clear(); }
		static long Key(int a, int b) { return a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a; }

		static IEnumerable<Collider> Live() { return World.FindObjects(typeof(Collider)).Cast<Collider>().Where(c => c.Live); }

		public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, Mathf.Infinity, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float distance) { return RaycastAll(ray, distance, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{
			var hits = new List<RaycastHit>();
			foreach (Collider c in Live())
			{
				float d;
				// Hits are tested against each collider's axis-aligned bounds, not its real shape
				// as in Unity, so a ray can hit the empty corners of a sphere. The results are
				// also sorted by distance, which Unity's RaycastAll does not promise.
				if (((1 << c.gameObject.layer) & layerMask) != 0 && c.bounds.IntersectRay(ray, out d) && d <= distance) hits.Add(RaycastHit.Make(c, ray, d));
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction) { return RaycastAll(new Ray(origin, direction)); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance) { return RaycastAll(new Ray(origin, direction), distance); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask) { return RaycastAll(new Ray(origin, direction), distance, layerMask); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			RaycastHit[] all = RaycastAll(ray, distance, layerMask);
			hitInfo = all.FirstOrDefault();
			return all.Length > 0;
		}
		public static bool Raycast(Ray ray) { RaycastHit h; return Raycast(ray, out h, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, float distance) { RaycastHit h; return Raycast(ray, out h, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, float distance, int layerMask) { RaycastHit h; return Raycast(ray, out h, distance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction) { return Raycast(new Ray(origin, direction)); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { return Raycast(new Ray(origin, direction), distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { return Raycast(new Ray(origin, direction), distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(new Ray(origin, direction), out hitInfo); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(new Ray(origin, direction), out hitInfo, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask); }
		public static bool Linecast(Vector3 start, Vector3 end) { return Linecast(start, end, DefaultRaycastLayers); }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask) { return Raycast(start, end - start, (end - start).magnitude, layerMask); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) { return Linecast(start, end, out hitInfo, DefaultRaycastLayers); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) { return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask); }

		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			// Distance is measured to the bounding box, not to the collider's shape as in Unity.
			return Live().Where(c => ((1 << c.gameObject.layer) & layerMask) != 0 && (c.ClosestPointOnBounds(position) - position).sqrMagnitude <= radius * radius).ToArray();
		}
		public static bool CheckSphere(Vector3 position, float radius) { return OverlapSphere(position, radius).Length > 0; }
		public static bool CheckSphere(Vector3 position, float radius, int layerMask) { return OverlapSphere(position, radius, layerMask).Length > 0; }

		public static void IgnoreCollision(Collider collider1, Collider collider2) { IgnoreCollision(collider1, collider2, true); }
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			long k = Key(collider1.GetInstanceID(), collider2.GetInstanceID());
			if (ignore) ignoredPairs.Add(k); else ignoredPairs.Remove(k);
		}
		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { long k = Key(layer1, layer2); if (ignore) ignoredLayers.Add(k); else ignoredLayers.Remove(k); }
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignoredLayers.Contains(Key(layer1, layer2)); }

		// Each frame: OnTriggerEnter/OnTriggerExit for pairs of live colliders whose bounds overlap and one of which is a trigger.
		internal static void StepTriggers()
		{
			List<Collider> cs = Live().ToList();
			var now = new HashSet<long>();
			foreach (Collider c in cs) byId[c.GetInstanceID()] = c;
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					Collider a = cs[i], b = cs[j];
					// Unity sends trigger messages only when one of the pair has a Rigidbody. Here
					// it is enough that one collider is a trigger, and no OnTriggerStay is ever
					// sent.
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
					long k = Key(a.GetInstanceID(), b.GetInstanceID());
					if (ignoredPairs.Contains(k) || ignoredLayers.Contains(Key(a.gameObject.layer, b.gameObject.layer)) || !a.bounds.Intersects(b.bounds)) continue;
					now.Add(k);
					if (!touching.Contains(k)) { Notify(a, b, "OnTriggerEnter"); Notify(b, a, "OnTriggerEnter"); }
				}
			foreach (long k in touching)
				if (!now.Contains(k))
				{
					Collider a, b;
					byId.TryGetValue((int)(k >> 32), out a); byId.TryGetValue((int)(k & 0xffffffff), out b);
					if (a != null && b != null) { Notify(a, b, "OnTriggerExit"); Notify(b, a, "OnTriggerExit"); }
				}
			touching = now;
		}
		static void Notify(Collider self, Collider other, string message)
		{
			if (self != null && other != null) World.Send(self.gameObject, message, other, true, SendMessageOptions.DontRequireReceiver);
		}
	}
}
