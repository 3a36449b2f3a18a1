/*
 * Loading bar whose shown progress moves toward a target set by the loader, at one of three
 * speeds. It uses real time, so the bar also moves while the game is paused. GetLoadingFinished
 * turns true once the shown value reaches 1.
 */
using UnityEngine;

// 加载进度条：进度以给定速度走向目标值（不受 timeScale 影响）
public class UI_Loading : MonoBehaviour
{
	public UISprite spriteProgress;
	public UILabel labelProgress;

	private float curProgress = 0f;
	private float targetProgress = 0f;
	private float speed = 1f;
	private float lastTime;

	public void Show()
	{
		curProgress = 0f;
		targetProgress = 0f;
		lastTime = Time.realtimeSinceStartup;
		gameObject.SetActiveRecursively(true);
		UpdateShow();
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}

	public void SetCurrentProgress(LoadingVecolity vecolity, float progress)
	{
		targetProgress = progress;
		switch (vecolity) {
		case LoadingVecolity.slow:
			speed = 0.25f;
			break;
		case LoadingVecolity.normal:
			speed = 0.5f;
			break;
		case LoadingVecolity.quick:
			speed = 2f;
			break;
		}
	}

	public bool GetLoadingFinished()
	{
		return curProgress >= 1f;
	}

	void OnEnable()
	{
		// Resetting the clock on enable keeps the time spent inactive out of the first step.
		lastTime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		// The step is speed times real elapsed time: at normal speed 0.5, a 0.1 s frame advances
		// 0.05, and the value never passes the target.
		curProgress = Mathf.MoveTowards(curProgress, targetProgress, speed * (now - lastTime));
		lastTime = now;
		UpdateShow();
	}

	void UpdateShow()
	{
		spriteProgress.fillAmount = curProgress;
		labelProgress.text = Mathf.RoundToInt(curProgress * 100f) + "%";
	}
}
