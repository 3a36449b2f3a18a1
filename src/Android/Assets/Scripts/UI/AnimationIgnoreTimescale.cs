/*
 * Plays legacy Animation clips either normally or driven by the real-time clock, so they keep
 * moving when Time.timeScale is zero or scaled. Play records the clip as the top or bottom clip,
 * stops any running driver and starts a coroutine. Each frame, that coroutine advances a clip by
 * the time measured with Time.realtimeSinceStartup and samples it. When a top clip that does not
 * loop finishes, it chains into the stored bottom clip. ReverseNonTimeScale samples a clip
 * backwards in the same way.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class AnimationIgnoreTimescale : MonoBehaviour
{
	public string animationTop = string.Empty;
	public string animationDown = string.Empty;


	public bool IsPlaying(string name)
	{
		return this.animation.IsPlaying(name);
	}

	public void Play(string clipName, bool useTimeScale, bool isTop)
	{
		if(null != this.animation)
		{
			if(isTop)
			{
				animationTop = clipName;
			}
			else
			{
				animationDown = clipName;
			}
			// Only one driving coroutine may run at a time. Otherwise two loops would write
			// normalizedTime on the same Animation each frame.
			this.StopAllCoroutines();
			this.StartCoroutine(Play(this.animation ,clipName, useTimeScale, isTop));
		}
	}

	private IEnumerator Play(Animation animation , string clipName, bool useTimeScale, bool isTop)
	{
		if (!useTimeScale)
		{
			AnimationState _currState = animation[clipName];
			bool isPlaying = true;
			float _progressTime = 0.0F;
			float _timeAtLastFrame =0.0f;
			float _timeAtCurrentFrame =0.0f;
			float deltaTime =0.0f;
			animation.Play (clipName);
			_timeAtLastFrame = Time.realtimeSinceStartup;
			while (isPlaying)
			{
				_timeAtCurrentFrame = Time.realtimeSinceStartup;
				// This is a frame delta from the real clock, so timeScale has no effect on it.
				deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
				_timeAtLastFrame = _timeAtCurrentFrame;

				_progressTime += deltaTime;
				// Example: a 2 s clip at 0.5 s of progress samples at normalizedTime 0.25.
				_currState.normalizedTime = _progressTime / _currState.length;
				animation.Sample ();

				if (_progressTime >= _currState.length)
				{
					if(_currState.wrapMode != WrapMode.Loop)
					{
						// A finished top clip hands over to the bottom clip. The timing state
						// restarts from zero so the bottom clip begins at its first frame.
						if (isTop && animationDown != string.Empty)
						{
							isTop = false;
							animationTop = string.Empty;
							_currState = animation[animationDown];
							_progressTime = 0.0F;
							_timeAtLastFrame =0.0f;
							_timeAtCurrentFrame =0.0f;
							deltaTime =0.0f;
							animation.Play (animationDown);
							_timeAtLastFrame = Time.realtimeSinceStartup;
						}
						else
						{
							isPlaying = false;
						}
					}
					else
					{
						// A looping clip wraps by restarting progress, so any overshoot past the
						// clip length is dropped.
						_progressTime = 0.0f;
					}					
				}
				
				yield return new WaitForEndOfFrame();
			}
			yield return null;
			animation.Stop ();
		}
		else
		{
			animation.Play (clipName);
		}
	}

	private IEnumerator ReverseNonTimeScale(Animation animation, AnimationClip _clip)
	{
		AnimationState _currState = animation[_clip.name];
		bool isPlaying = true;
		float _progressTime = 0.0F;
		float _timeAtLastFrame = 0.0F;
		float _timeAtCurrentFrame = 0.0F;
		float deltaTime = 0.0F;
		animation.clip = _clip;
		Debug.Log(animation.clip.name);
		_timeAtLastFrame = Time.realtimeSinceStartup;
		while(isPlaying)
		{
			_timeAtCurrentFrame = Time.realtimeSinceStartup;
			deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
			_timeAtLastFrame = _timeAtCurrentFrame;
			
			_progressTime += deltaTime;    
            animation.Play();
			// The clip is sampled from its end toward its start. Example: length 2, progress 0.5
			// gives normalizedTime 0.75.
			_currState.normalizedTime = 1 - _progressTime / _currState.length;
			animation.Sample();
			animation.Stop();
			
			if (_progressTime >= _clip.length)
			{
				_currState.normalizedTime = 0;
				isPlaying = false;
			}
			
			yield return new WaitForEndOfFrame();
		}
		yield return null;
	}

}
