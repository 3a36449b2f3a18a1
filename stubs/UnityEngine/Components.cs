// Stand-in for the Unity engine: built-in components (renderers, colliders, rigidbody, camera, audio, animation, particles, lights, navmesh).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }
	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1, BasedOnClipBounds = 2, BasedOnUserBounds = 3 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
	public enum ObstacleAvoidanceType { NoObstacleAvoidance = 0, LowQualityObstacleAvoidance = 1, MedQualityObstacleAvoidance = 2, GoodQualityObstacleAvoidance = 3, HighQualityObstacleAvoidance = 4 }
	public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
	public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Renderer : Component
	{
		Material[] shared = { new Material((Shader)null) };
		bool instanced;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get { return shared.Length > 0 ? shared[0] : null; } set { if (shared.Length == 0) shared = new Material[1]; shared[0] = value; instanced = false; } }
		public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = (Material[])value.Clone(); instanced = false; } }
		public Material material
		{
			get
			{
				if (!instanced) { shared = shared.Select(m => m != null ? new Material(m) { name = m.name + " (Instance)" } : new Material((Shader)null)).ToArray(); instanced = true; }
				return shared.Length > 0 ? shared[0] : null;
			}
			set { sharedMaterial = value; instanced = true; }
		}
		public Material[] materials { get { Material m = material; return (Material[])shared.Clone(); } set { shared = (Material[])value.Clone(); instanced = true; } }
		public int lightmapIndex { get; set; } = -1;
		public bool useLightProbes { get; set; }
		public bool castShadows { get; set; } = true;
		public bool receiveShadows { get; set; } = true;
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public bool isVisible { get { return enabled && go.activeInHierarchy; } }
		/// <summary>
		/// World bounds in this stub are a box at the transform position sized by the absolute
		/// lossy scale, ignoring the mesh, unlike Unity, which uses the world-space box around the
		/// rendered mesh.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Abs(transform.lossyScale)); } }
		internal static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
		internal override void OnCloned() { shared = (Material[])shared.Clone(); instanced = false; }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer
	{
		public bool updateWhenOffscreen { get; set; }
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
		public Transform rootBone { get; set; }
	}
	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
		public Mesh mesh { get { if (sharedMesh == null) sharedMesh = new Mesh(); return sharedMesh; } set { sharedMesh = value; } }
	}
	public class LineRenderer : Renderer
	{
		internal Vector3[] positions = new Vector3[0];
		public bool useWorldSpace { get; set; } = true;
		public float startWidth, endWidth;
		public Color startColor = Color.white, endColor = Color.white;
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}
	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; }
		public bool autodestruct { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public PhysicMaterial material { get; set; }
		public PhysicMaterial sharedMaterial { get; set; }
		public Rigidbody attachedRigidbody { get { return go.GetComponentInParent<Rigidbody>(); } }
		internal virtual Bounds LocalBounds() { return new Bounds(Vector3.zero, Vector3.one); }
		internal bool Live { get { return enabled && !destroyed && go.activeInHierarchy; } }
		public Bounds bounds
		{
			get
			{
				if (!Live) return new Bounds(transform.position, Vector3.zero);
				Bounds b = LocalBounds();
				return new Bounds(transform.TransformPoint(b.center), Vector3.Scale(b.size, Renderer.Abs(transform.lossyScale)));
			}
		}
		public Vector3 ClosestPointOnBounds(Vector3 p) { Bounds b = bounds; return Vector3.Max(b.min, Vector3.Min(b.max, p)); }
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float d;
			// This stub tests the ray against the axis-aligned world bounds for every collider
			// type, so sphere, capsule and mesh colliders hit like boxes, unlike Unity, which
			// tests the real shape.
			if (!Live || !bounds.IntersectRay(ray, out d) || d > distance) return false;
			hitInfo = RaycastHit.Make(this, ray, d);
			return true;
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Bounds LocalBounds() { return new Bounds(center, size); }
	}
	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override Bounds LocalBounds() { return new Bounds(center, Vector3.one * radius * 2f); }
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;
		internal override Bounds LocalBounds()
		{
			Vector3 s = Vector3.one * radius * 2f;
			s[direction] = Mathf.Max(height, radius * 2f);
			return new Bounds(center, s);
		}
	}
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
		public bool convex { get; set; }
		internal override Bounds LocalBounds() { return sharedMesh != null && sharedMesh.vertexCount > 0 ? sharedMesh.bounds : base.LocalBounds(); }
	}
	public class CharacterController : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public float slopeLimit { get; set; } = 45f;
		public float stepOffset { get; set; } = 0.3f;
		public bool detectCollisions { get; set; } = true;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }
		public CollisionFlags collisionFlags { get; private set; }
		internal override Bounds LocalBounds() { return new Bounds(center, new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f)); }
		/// <summary>
		/// This stub moves the transform by the full motion with no collision, and counts as
		/// grounded whenever motion.y is zero or less, unlike Unity, which sweeps the capsule and
		/// reports actual contacts.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += motion;
			velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
			isGrounded = motion.y <= 0f;
			collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None;
			return collisionFlags;
		}
		/// <summary>
		/// This stub applies no gravity and always returns true, unlike Unity, which adds gravity
		/// and returns whether the controller is grounded.
		/// </summary>
		public bool SimpleMove(Vector3 speed) { speed.y = 0; Move(speed * Time.deltaTime); return true; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public bool freezeRotation { get; set; }
		public bool detectCollisions { get; set; } = true;
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			velocity += mode == ForceMode.Impulse ? force / mass : mode == ForceMode.VelocityChange ? force : mode == ForceMode.Acceleration ? force * Time.deltaTime : force / mass * Time.deltaTime;
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force)); }
		/// <summary>
		/// Empty in this stub, so angularVelocity never changes, unlike Unity, which adds the
		/// torque.
		/// </summary>
		public void AddTorque(Vector3 torque) { }
		/// <summary>
		/// This stub applies the full force as an impulse whatever the distance and ignores radius,
		/// unlike Unity, where the force falls off with distance and is zero outside the radius.
		/// </summary>
		public void AddExplosionForce(float force, Vector3 position, float radius) { AddForce((transform.position - position).normalized * force, ForceMode.Impulse); }
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void MoveRotation(Quaternion r) { transform.rotation = r; }
		public void Sleep() { velocity = Vector3.zero; }
		public void WakeUp() { }
		/// <summary>
		/// This stub integrates only velocity, with no gravity, drag or collisions, unlike Unity,
		/// which applies gravity when useGravity is set, and drag.
		/// </summary>
		internal override void EngineUpdate() { if (!isKinematic) transform.position += velocity * Time.deltaTime; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		Collider col;
		public Collider collider { get { return col; } }
		public Transform transform { get { return col != null ? col.transform : null; } }
		public Rigidbody rigidbody { get { return col != null ? col.attachedRigidbody : null; } }
		internal static RaycastHit Make(Collider c, Ray ray, float d)
		{
			var h = new RaycastHit { col = c, distance = d, point = ray.GetPoint(d) };
			Bounds b = c.bounds;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(h.point[i] - b.min[i]) < 1e-4f) { h.normal[i] = -1; break; }
				if (Mathf.Abs(h.point[i] - b.max[i]) < 1e-4f) { h.normal[i] = 1; break; }
			}
			return h;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); } }
		public static Camera current { get { return main; } }
		public static Camera[] allCameras { get { return World.FindObjects(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToArray(); } }
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public RenderTexture targetTexture { get; set; }
		public bool useOcclusionCulling { get; set; } = true;
		public bool hdr { get; set; }
		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }
		/// <summary>
		/// The setter ignores its value, so aspect always follows pixelRect, unlike Unity, where a
		/// set aspect holds until ResetAspect.
		/// </summary>
		public float aspect { get { return pixelHeight > 0 ? pixelWidth / pixelHeight : 1f; } set { } }
		public void ResetAspect() { }
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which renders the camera.
		/// </summary>
		public void Render() { }
		float HalfHeight(float z) { return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z; }
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float hh = HalfHeight(l.z);
			if (Mathf.Abs(hh) < 1e-6f) hh = 1e-6f;
			return new Vector3(0.5f + l.x / (hh * aspect) * 0.5f, 0.5f + l.y / hh * 0.5f, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float hh = HalfHeight(v.z);
			var l = new Vector3((v.x - 0.5f) * 2f * hh * aspect, (v.y - 0.5f) * 2f * hh, v.z);
			return transform.position + transform.rotation * l;
		}
		public Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
		public Vector3 ScreenToViewportPoint(Vector3 s) { Rect r = pixelRect; return new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z); }
		public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
		public Ray ViewportPointToRay(Vector3 v)
		{
			Vector3 o = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
			return new Ray(o, orthographic ? transform.forward : o - transform.position);
		}
		public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(ScreenToViewportPoint(s)); }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool ignoreListenerVolume { get; set; }
		public float time { get; set; }
		public int priority { get; set; } = 128;
		public float panLevel { get; set; } = 1f;
		public float dopplerLevel { get; set; } = 1f;
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public AudioRolloffMode rolloffMode { get; set; }
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; time = 0; }
		/// <summary>
		/// The delay is ignored and playback starts at once, unlike Unity, which waits for the
		/// delay.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		/// <summary>
		/// Plays nothing and leaves isPlaying unchanged in this stub, unlike Unity, which plays the
		/// clip once over the current sound.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which creates a temporary object that plays the
		/// clip at that position.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public sealed class AnimationState
	{
		internal bool playing;
		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public float length { get { return clip != null ? clip.length : 1f; } }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
		public float normalizedSpeed { get { return speed / length; } set { speed = value * length; } }
		public float weight { get; set; } = 1f;
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationBlendMode blendMode { get; set; }
		public bool enabled { get { return playing; } set { playing = value; } }
		public void AddMixingTransform(Transform mix) { }
		public void AddMixingTransform(Transform mix, bool recursive) { }
		public void RemoveMixingTransform(Transform mix) { }
	}

	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		List<string> queue = new List<string>();
		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public bool animatePhysics { get; set; }
		public AnimationCullingType cullingType { get; set; }
		public Bounds localBounds { get; set; }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name, wrapMode = wrapMode, clip = clip != null && clip.name == name ? clip : null };
				return s;
			}
		}
		public IEnumerator GetEnumerator() { return states.Values.ToList().GetEnumerator(); }
		public int GetClipCount() { return states.Count; }
		public void AddClip(AnimationClip clip, string newName) { this[newName].clip = clip; }
		public void RemoveClip(string clipName) { states.Remove(clipName); }
		public AnimationClip GetClip(string name) { AnimationState s; return states.TryGetValue(name, out s) ? s.clip : null; }
		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }
		public bool IsPlaying(string name) { AnimationState s; return states.TryGetValue(name, out s) && s.playing; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState s = this[animation];
			foreach (AnimationState o in states.Values) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.playing = false; o.time = 0; }
			s.playing = true; s.time = 0; s.weight = 1f;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		/// <summary>
		/// The fade length is ignored and the switch is immediate, unlike Unity, which fades
		/// weights over fadeLength.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
		public void Blend(string animation) { Blend(animation, 1f, 0.3f); }
		public void Blend(string animation, float targetWeight) { Blend(animation, targetWeight, 0.3f); }
		/// <summary>
		/// The weight jumps straight to targetWeight, unlike Unity, which fades it over fadeLength.
		/// </summary>
		public void Blend(string animation, float targetWeight, float fadeLength) { AnimationState s = this[animation]; if (!s.playing) s.time = 0; s.playing = true; s.weight = targetWeight; }
		public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }
		public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode = PlayMode.StopSameLayer)
		{
			if (queue == QueueMode.PlayNow || !isPlaying) Play(animation, mode); else this.queue.Add(animation);
			return this[animation];
		}
		public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer) { return PlayQueued(animation, queue, mode); }
		public void Stop() { foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0; } queue.Clear(); }
		public void Stop(string name) { AnimationState s; if (states.TryGetValue(name, out s)) { s.playing = false; s.time = 0; } }
		public void Rewind() { foreach (AnimationState s in states.Values) s.time = 0; }
		public void Rewind(string name) { this[name].time = 0; }
		public void Sample() { }
		public void SyncLayer(int layer) { }

		internal override void EngineUpdate()
		{
			if (!enabled) return;
			foreach (AnimationState s in states.Values)
			{
				if (!s.playing) continue;
				s.time += Time.deltaTime * s.speed;
				WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				// PingPong only keeps time growing here and never reverses it, unlike Unity, which
				// plays back and forth.
				if (w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever && (s.speed >= 0 ? s.time >= s.length : s.time <= 0)) { s.playing = false; s.time = 0; }
			}
			if (queue.Count > 0 && !isPlaying) { string n = queue[0]; queue.RemoveAt(0); Play(n); }
		}
		internal override void OnCloned()
		{
			states = states.ToDictionary(kv => kv.Key, kv => new AnimationState { name = kv.Value.name, clip = kv.Value.clip, speed = kv.Value.speed, layer = kv.Value.layer, wrapMode = kv.Value.wrapMode, blendMode = kv.Value.blendMode, weight = kv.Value.weight });
			queue = new List<string>();
		}
		internal override void OnActivate() { if (playAutomatically && clip != null) Play(); }
	}

	public class ParticleSystem : Component
	{
		bool playing, paused;
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public float duration { get; set; } = 5f;
		public float playbackSpeed { get; set; } = 1f;
		public float startDelay { get; set; }
		public float startLifetime { get; set; } = 5f;
		public float startSpeed { get; set; } = 5f;
		public float startSize { get; set; } = 1f;
		public float startRotation { get; set; }
		public Color startColor { get; set; } = Color.white;
		public float emissionRate { get; set; } = 10f;
		public bool enableEmission { get; set; } = true;
		public float gravityModifier { get; set; }
		public int maxParticles { get; set; } = 1000;
		public float time { get; set; }
		public int particleCount { get; private set; }
		public bool isPlaying { get { return playing; } }
		public bool isStopped { get { return !playing && !paused; } }
		public bool isPaused { get { return paused; } }
		IEnumerable<ParticleSystem> All(bool withChildren) { return withChildren ? go.GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { foreach (ParticleSystem p in All(withChildren)) { p.playing = true; p.paused = false; } }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { foreach (ParticleSystem p in All(withChildren)) { p.playing = p.paused = false; } }
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { foreach (ParticleSystem p in All(withChildren)) if (p.playing) { p.playing = false; p.paused = true; } }
		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { foreach (ParticleSystem p in All(withChildren)) p.particleCount = 0; }
		public void Simulate(float t) { Simulate(t, true, true); }
		public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }
		public void Simulate(float t, bool withChildren, bool restart) { foreach (ParticleSystem p in All(withChildren)) { p.time = restart ? t : p.time + t; p.playing = false; p.paused = true; } }
		/// <summary>
		/// Particles never expire in this stub, so the count only falls through Clear, unlike
		/// Unity, where particles die after their lifetime.
		/// </summary>
		public void Emit(int count) { particleCount = Mathf.Min(maxParticles, particleCount + count); }
		public bool IsAlive() { return playing || particleCount > 0; }
		public bool IsAlive(bool withChildren) { return All(withChildren).Any(p => p.IsAlive()); }
		internal override void OnActivate() { if (playOnAwake) playing = true; }
	}

	public class ParticleEmitter : Component
	{
		public bool enabled { get; set; } = true;
		public bool emit { get; set; } = true;
		public float minSize { get; set; } = 0.1f;
		public float maxSize { get; set; } = 0.1f;
		public float minEnergy { get; set; } = 3f;
		public float maxEnergy { get; set; } = 3f;
		public float minEmission { get; set; } = 50f;
		public float maxEmission { get; set; } = 50f;
		public int particleCount { get; private set; }
		public void Emit() { particleCount++; }
		public void Emit(int count) { particleCount += count; }
		public void ClearParticles() { particleCount = 0; }
	}

	public class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public float spotAngle { get; set; } = 30f;
		public LightShadows shadows { get; set; }
		public float shadowStrength { get; set; } = 1f;
		public int cullingMask { get; set; } = -1;
	}

	public struct NavMeshHit
	{
		public Vector3 position, normal;
		public float distance;
		public int mask;
		public bool hit;
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;
		static List<string> layers = new List<string> { "Default", "Not Walkable", "Jump" };
		/// <summary>
		/// An unknown name is added and gets a new index here, unlike Unity, which returns -1 for a
		/// name it does not know.
		/// </summary>
		public static int GetNavMeshLayerFromName(string layerName) { if (!layers.Contains(layerName)) layers.Add(layerName); return layers.IndexOf(layerName); }
		/// <summary>
		/// Always succeeds at the source position, ignoring maxDistance and mask, unlike Unity,
		/// which can fail when no navmesh lies within range.
		/// </summary>
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int allowedMask)
		{
			hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, hit = true, mask = 1 };
			return true;
		}
		/// <summary>
		/// Always reports no obstruction, unlike Unity, which returns true and fills the hit when
		/// the navmesh blocks the line.
		/// </summary>
		public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int passableMask)
		{
			hit = new NavMeshHit { position = targetPosition, distance = Vector3.Distance(sourcePosition, targetPosition) };
			return false;
		}
		public static bool FindClosestEdge(Vector3 sourcePosition, out NavMeshHit hit, int passableMask)
		{
			hit = new NavMeshHit { position = sourcePosition };
			return false;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		Vector3 dest;
		bool path, stopped;
		public float speed { get; set; } = 3.5f;
		public float angularSpeed { get; set; } = 120f;
		public float acceleration { get; set; } = 8f;
		public float stoppingDistance { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public float baseOffset { get; set; }
		public int walkableMask { get; set; } = -1;
		public bool updateRotation { get; set; } = true;
		public bool updatePosition { get; set; } = true;
		public bool autoBraking { get; set; } = true;
		public bool autoRepath { get; set; } = true;
		public bool autoTraverseOffMeshLink { get; set; } = true;
		public int avoidancePriority { get; set; } = 50;
		public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		public Vector3 velocity { get; set; }
		public Vector3 desiredVelocity { get { return path && !stopped ? (dest - transform.position).normalized * speed : Vector3.zero; } }
		public Vector3 destination { get { return dest; } set { SetDestination(value); } }
		public Vector3 nextPosition { get { return transform.position; } set { transform.position = value; } }
		public Vector3 steeringTarget { get { return dest; } }
		public bool hasPath { get { return path; } }
		public bool pathPending { get { return false; } }
		public bool isOnNavMesh { get { return true; } }
		public bool isPathStale { get { return false; } }
		public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }
		public float remainingDistance { get { return path ? Vector3.Distance(transform.position, dest) : 0f; } }
		/// <summary>
		/// No path is planned; EngineUpdate moves the agent in a straight line to the target,
		/// unlike Unity, which follows a path over the navmesh.
		/// </summary>
		public bool SetDestination(Vector3 target) { dest = target; path = true; return true; }
		public void Stop() { stopped = true; velocity = Vector3.zero; }
		public void Stop(bool stopUpdates) { Stop(); }
		public void Resume() { stopped = false; }
		public void ResetPath() { path = false; velocity = Vector3.zero; }
		public bool Warp(Vector3 newPosition) { transform.position = newPosition; return true; }
		public void Move(Vector3 offset) { transform.position += offset; }
		internal override void EngineUpdate()
		{
			if (!enabled || !path || stopped) { velocity = Vector3.zero; return; }
			Vector3 pos = transform.position, to = dest - pos;
			float left = to.magnitude - stoppingDistance;
			if (left <= 1e-4f) { velocity = Vector3.zero; return; }
			float step = Mathf.Min(left, speed * Time.deltaTime);
			velocity = to.normalized * speed;
			if (updatePosition) transform.position = pos + to.normalized * step;
			Vector3 flat = new Vector3(to.x, 0, to.z);
			if (updateRotation && flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), angularSpeed * Time.deltaTime);
		}
	}

	public class NavMeshObstacle : Behaviour
	{
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public bool carving { get; set; }
	}
}
