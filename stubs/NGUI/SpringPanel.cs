// Stands in for the NGUI library: SpringPanel, which moves a panel's transform toward a target over frames and shifts its clipOffset to match.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	static public SpringPanel current;
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;
	float mLastReal = -1f;

	void OnEnable() { mLastReal = -1f; }

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		float delta = mLastReal < 0f ? 0f : now - mLastReal;
		mLastReal = now;

		Vector3 before = transform.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, delta);
		bool done = false;
		// Stops within a fixed 0.1 units of the target; NGUI's SpringPanel scales its stopping
		// threshold to the starting distance.
		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
			done = true;
		}
		transform.localPosition = after;

		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			Vector2 co = panel.clipOffset;
			co.x -= after.x - before.x;
			co.y -= after.y - before.y;
			panel.clipOffset = co;
		}

		if (done && onFinished != null)
		{
			SpringPanel was = current;
			current = this;
			onFinished();
			current = was;
		}
	}

	static public SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
