/*
 * Plays animations by name on the legacy Animation component of the model, or of this GameObject
 * when no model is set. InitAnmation should run first: it stores the player, model and types and
 * registers this component as player.animationCtrl. PlayAnimation turns an AnimationType into its
 * name and uses a 0.3 s fade by default. The layer-1 methods only record or clear
 * currentLayer1Animation.
 */
using UnityEngine;

// 人物动画控制: 按动画类型播放模型上的动画
public class AnimationCtrl : MonoBehaviour
{
	public static float rightHandReloadTime = 1.2f;
	public static float bothHandReloadTime = 1.6f;
	public static float longGunReloadTime = 2.0f;

	public Player player { get; set; }
	public GameObject model { get; set; }
	public ModelBonesType modelType;
	public AnimalType animalType;
	public string currentAnimation = string.Empty;
	public string currentLayer1Animation = string.Empty;

	public void InitAnmation(Player _player, GameObject _model, ModelBonesType _modelType, AnimalType _animalType)
	{
		player = _player;
		model = _model;
		modelType = _modelType;
		animalType = _animalType;
		player.animationCtrl = this;
	}

	public void PlayAnimation(float speed, AnimationType type, bool loop)
	{
		PlayAnimation(speed, 0.3f, type, loop);
	}

	public void PlayAnimation(float speed, float fadeTime, AnimationType type, bool loop)
	{
		Play(type.ToString(), speed, fadeTime, loop);
	}

	public void Play(string name, float speed, float fadeTime, bool loop)
	{
		// The name is recorded even when no Animation component exists and the method returns
		// early.
		currentAnimation = name;
		Animation anim = (model != null ? model : gameObject).animation;
		if (anim == null)
			return;
		AnimationState state = anim[name];
		// A clip name missing from the component gives a null state, so speed and wrap mode are
		// left unchanged; Play or CrossFade is still called.
		if (state != null)
		{
			state.speed = speed;
			state.wrapMode = loop ? WrapMode.Loop : WrapMode.Once;
		}
		if (fadeTime > 0)
			anim.CrossFade(name, fadeTime);
		else
			anim.Play(name);
	}

	// 上半身层 (开枪/换弹) 的动画
	public void PlayLayer1(string name)
	{
		currentLayer1Animation = name;
	}

	public void StopAnimationLayer1()
	{
		currentLayer1Animation = string.Empty;
	}
}
