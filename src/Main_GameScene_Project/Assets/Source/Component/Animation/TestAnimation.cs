/*
 * Plays a looping idle on layer -1 and a looping hit clip on layer 10 limited to UpHalfBody, so
 * the hit clip blends over the idle's upper body. Start sets both states up, Update logs the hit
 * clip's weight each frame, and OnGUI gives each state a weight slider.
 */
using UnityEngine;

/// <summary>
/// 测试AnimAtom， 未完成
/// </summary>
public class TestAnimation : MonoBehaviour
{
    private TestAnimation.states currentStates = TestAnimation.states.init;
    private bool buttonClicked;

    public Transform UpHalfBody;
    private AnimationState normalState;
    private AnimationState addState;

    private FlexibleRealTimeRegulator m_TimeRegulator = new FlexibleRealTimeRegulator();

    public enum states  //动画状态
    {
        init, 
        PlayingIdle,
        playingTakeingGun,
        playingHoldingGun,
        playingPutBackGun,
    }

 

   // Use this for initialization
   void Start() {
        string changeforename = AnimationType.horseRideIdle01.ToString();
        // This layer is below the hit clip's layer 10, so it gets only the weight the hit clip
        // leaves: 0.45 at the default 0.55.
        animation[changeforename].layer = -1;
        animation[changeforename].wrapMode = WrapMode.Loop;
        //直接运行
        animation.Play(changeforename);
        addState = animation[changeforename];

        changeforename = AnimationType.beHit.ToString();
        normalState = animation[changeforename];
        normalState.layer = 10;        normalState.wrapMode = WrapMode.Loop;
        // Only UpHalfBody and its children take the hit clip, so the lower body keeps playing the
        // idle.
        normalState.AddMixingTransform(UpHalfBody);
        normalState.weight = 0.55f;
        normalState.enabled = true;

        normalState.blendMode = AnimationBlendMode.Blend;
        //缓慢进入再播放
        animation.CrossFade(changeforename);

    }

    // Update is called once per frame
    void Update () 
    {
        Debug.Log(normalState.weight.ToString());
    }

	void OnGUI()
	{
		GUILayout.BeginHorizontal();
		normalState.weight = GUILayout.VerticalSlider(normalState.weight, 1.0F, 0.0F);
		addState.weight = GUILayout.VerticalSlider(addState.weight, 1.0F, 0.0F);
		GUILayout.EndHorizontal();
	}
}
