/*
 * Plays NGUI tweens on this object for a window's entrance and exit: Show picks or adds the tweens
 * for the chosen type and plays them forward, and Hide plays the same tweens in reverse. Both
 * directions end in TweenFinished, which uses isShowing to tell an entrance end from an exit end.
 * onHideFinished fires once and is then cleared, while the out-listener given to Show stays until
 * the next Show.
 */
using System;
using UnityEngine;

// 界面的进场/出场动画：Show 播放进场，Hide 播放出场，结束后通知监听者
public class UI_AnimationCtrl : MonoBehaviour
{
	public delegate void AnimationInFinishListener();
	public delegate void AnimationOutFinishListener();

	public Action onHideFinished;

	public TweenPosition TweenPosition { get { return GetTween<TweenPosition>(); } }

	private AnimationInFinishListener inFinishListener;
	private AnimationOutFinishListener outFinishListener;
	private UITweener mainTween;
	private UIAnimationType curType;
	private bool isShowing;

	/// <summary>
	/// Reuses a tween already on the object. A newly added one starts disabled so it does not run
	/// on its own, ignores timeScale and lasts 0.3 seconds.
	/// </summary>
	T GetTween<T>() where T : UITweener
	{
		T tween = GetComponent<T>();
		if (tween == null) {
			tween = gameObject.AddComponent<T>();
			tween.enabled = false;
			tween.ignoreTimeScale = true;
			tween.duration = 0.3f;
		}
		return tween;
	}

	public void Show(UIAnimationType type, AnimationInFinishListener inFinished = null, AnimationOutFinishListener outFinished = null)
	{
		curType = type;
		inFinishListener = inFinished;
		outFinishListener = outFinished;
		isShowing = true;
		switch (type) {
		case UIAnimationType.Alpha:
			mainTween = SetAlpha();
			break;
		case UIAnimationType.Alpha_Scale:
			mainTween = SetAlpha();
			TweenScale scale = GetTween<TweenScale>();
			scale.from = new Vector3(0.8f, 0.8f, 1f);
			scale.to = Vector3.one;
			Play(scale, true);
			break;
		case UIAnimationType.Position:
			mainTween = TweenPosition;
			break;
		}
		// Set replaces any earlier finish delegate, so repeated Show calls do not stack callbacks.
		// In Alpha_Scale only the alpha tween reports the end; the scale tween has no callback.
		EventDelegate.Set(mainTween.onFinished, TweenFinished);
		Play(mainTween, true);
	}

	TweenAlpha SetAlpha()
	{
		TweenAlpha alpha = GetTween<TweenAlpha>();
		alpha.from = 0f;
		alpha.to = 1f;
		return alpha;
	}

	void Play(UITweener tween, bool forward)
	{
		tween.enabled = true;
		if (forward) {
			tween.tweenFactor = 0f;
			tween.PlayForward();
		} else {
			tween.PlayReverse();
		}
	}

	public void Hide()
	{
		Hide(false);
	}

	// isHidden: 已不可见，不播放出场动画
	public void Hide(bool isHidden)
	{
		isShowing = false;
		// Before any Show there is no tween to reverse, so the exit finishes at once.
		if (isHidden || mainTween == null) {
			HideFinished();
			return;
		}
		if (curType == UIAnimationType.Alpha_Scale) {
			Play(GetTween<TweenScale>(), false);
		}
		Play(mainTween, false);
	}

	void TweenFinished()
	{
		if (isShowing) {
			if (inFinishListener != null) {
				inFinishListener();
			}
		} else {
			HideFinished();
		}
	}

	void HideFinished()
	{
		if (outFinishListener != null) {
			outFinishListener();
		}
		if (onHideFinished != null) {
			// Cleared before the call so the action fires once, even if the callback sets a new
			// one.
			Action finished = onHideFinished;
			onHideFinished = null;
			finished();
		}
	}
}
