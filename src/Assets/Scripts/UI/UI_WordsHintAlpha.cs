/*
 * Each Play sets the text and restarts the timer. Update fades the label by real time and
 * deactivates the object once the show time is over, which also stops further updates.
 */
using UnityEngine;

// 提示文字：显示一段时间后消失（Appear 淡入，Disappear 淡出；不受 timeScale 影响）
public class UI_WordsHintAlpha : MonoBehaviour
{
	public UILabel labelWords;

	private const float FadeTime = 0.3f;
	private float startTime;
	private float showTime;
	private bool appear;

	public void PlayAppearAni()
	{
		PlayAppearAni(1.5f);
	}

	public void PlayAppearAni(float time)
	{
		Play(labelWords.text, time, true);
	}

	public void PlayAppearAni(string words, float time)
	{
		Play(words, time, true);
	}

	public void PlayDisappearAni(string words)
	{
		PlayDisappearAni(words, 2f);
	}

	public void PlayDisappearAni(string words, float time)
	{
		Play(words, time, false);
	}

	void Play(string words, float time, bool isAppear)
	{
		gameObject.SetActiveRecursively(true);
		labelWords.text = words;
		startTime = Time.realtimeSinceStartup;
		showTime = time;
		appear = isAppear;
		UpdateAlpha(0f);
	}

	void Update()
	{
		float passed = Time.realtimeSinceStartup - startTime;
		if (passed >= showTime) {
			gameObject.SetActiveRecursively(false);
			return;
		}
		UpdateAlpha(passed);
	}

	void UpdateAlpha(float passed)
	{
		if (appear) {
			// With FadeTime 0.3, alpha is 0.5 at 0.15 s and stays at 1 from 0.3 s on.
			labelWords.alpha = Mathf.Clamp01(passed / FadeTime);
		} else {
			// Fades out over the last 0.3 s: with a 2 s show, alpha is 1 until 1.7 s and 0.5 at
			// 1.85 s.
			labelWords.alpha = Mathf.Clamp01((showTime - passed) / FadeTime);
		}
	}
}
