// Stands in for the NGUI library: UIWidgetContainer, UIButtonColor and UIButton (receive the OnPress/OnClick messages a tap sends).
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour { }

public class UIButtonColor : UIWidgetContainer
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.gray;

	protected Color mDefaultColor = Color.white;
	protected bool mInitDone = false;
	protected UIWidget mWidget;
	protected State mState = State.Normal;

	public GameObject tweenTarget { get; set; }
	public State state { get { return mState; } set { SetState(value, false); } }

	public Color defaultColor
	{
		get { if (!mInitDone) OnInit(); return mDefaultColor; }
		set
		{
			if (!mInitDone) OnInit();
			mDefaultColor = value;
			State st = mState;
			mState = State.Disabled;
			SetState(st, false);
		}
	}

	public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }

	protected virtual void OnInit()
	{
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		mWidget = tweenTarget.GetComponent<UIWidget>();
		if (mWidget != null) mDefaultColor = mWidget.color;
	}

	/// <summary>
	/// There is no OnHover here, so the Hover colour and sprite appear only through SetState;
	/// NGUI's UIButtonColor sets Hover from hover messages.
	/// </summary>
	protected virtual void OnPress(bool isPressed)
	{
		if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal, false);
	}

	public virtual void SetState(State state, bool instant)
	{
		if (!mInitDone) OnInit();
		if (mState == state) return;
		mState = state;
		// The colour is set at once whatever instant says; NGUI's UIButtonColor fades to it with a
		// TweenColor over its duration unless instant is true.
		if (mWidget != null)
			mWidget.color = state == State.Hover ? hover : state == State.Pressed ? pressed : state == State.Disabled ? disabledColor : mDefaultColor;
	}
}

// A disabled button (isEnabled false) takes no clicks: its onClick list is not called, nor its object's UIEventListener.
public class UIButton : UIButtonColor
{
	static public UIButton current;

	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	UISprite mSprite;
	string mNormalSprite;

	public override bool isEnabled
	{
		get { return enabled; }
		set
		{
			// Only the component's enabled flag is read and set; NGUI's UIButton reads the
			// object's collider and turns it off or on to disable the button.
			if (enabled == value) return;
			enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	public string normalSprite
	{
		get { if (!mInitDone) OnInit(); return mNormalSprite; }
		set
		{
			if (!mInitDone) OnInit();
			mNormalSprite = value;
			if (mState == State.Normal) SetSprite(value);
		}
	}

	protected override void OnInit()
	{
		base.OnInit();
		mSprite = tweenTarget.GetComponent<UISprite>();
		if (mSprite != null && string.IsNullOrEmpty(mNormalSprite)) mNormalSprite = mSprite.spriteName;
	}

	protected virtual void OnClick()
	{
		if (!isEnabled) return;
		UIButton before = current;
		current = this;
		EventDelegate.Execute(onClick);
		current = before;
	}

	public override void SetState(State state, bool instant)
	{
		State was = mState;
		base.SetState(state, instant);
		if (was == state) return;
		string sp = state == State.Hover ? hoverSprite : state == State.Pressed ? pressedSprite : state == State.Disabled ? disabledSprite : null;
		SetSprite(string.IsNullOrEmpty(sp) ? mNormalSprite : sp);
	}

	void SetSprite(string sp)
	{
		if (mSprite != null && !string.IsNullOrEmpty(sp)) mSprite.spriteName = sp;
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public VoidDelegate onDoubleClick;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;

	bool blocked { get { UIButton b = GetComponent<UIButton>(); return b != null && !b.isEnabled; } }

	void OnClick() { if (onClick != null && !blocked) onClick(gameObject); }
	void OnDoubleClick() { if (onDoubleClick != null && !blocked) onDoubleClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null && !blocked) onPress(gameObject, isPressed); }
	void OnDrag(Vector2 delta) { if (onDrag != null && !blocked) onDrag(gameObject, delta); }

	static public UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

// The touch state NGUI's event camera keeps while it sends a press, drag or click (set by whoever delivers the touch).
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
	}

	static public MouseOrTouch currentTouch;
	static public UICamera current;
	static public Camera currentCamera;
	static public GameObject hoveredObject;
	static public GameObject selectedObject;
}
