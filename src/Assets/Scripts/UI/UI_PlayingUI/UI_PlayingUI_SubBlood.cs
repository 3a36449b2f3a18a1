/*
 * One floating damage number. The factory overload records the owning factory, sets the label, and
 * plays a fade plus a move between two local positions; the other overload plays only the fade.
 * Finished hides the object and returns it to the recorded factory's pool, if one was recorded.
 */
using UnityEngine;

public class UI_PlayingUI_SubBlood : MonoBehaviour
{
	private UI_PlayingUI_SubBloodFactory uiFactory;
	public UILabel labelBlood;
	
	public TweenAlpha tweenAlpha;
	public TweenPosition tweenPosition;
	
	//位置设置和动画播放
	public void PlayAnimation(UI_PlayingUI_SubBloodFactory uiParent, int subBlood, Vector3 from, Vector3 to)
	{
		//赋值
		uiFactory = uiParent;
		
		//Blood
		SetContent(subBlood);
		
		//播放动画
		tweenAlpha.PlayForward();
		tweenAlpha.ResetToBeginning();
		
		tweenPosition.from = from;
		tweenPosition.to = to;
		tweenPosition.PlayForward();
		tweenPosition.ResetToBeginning();
	}

	/// <summary>
	/// Leaves uiFactory unchanged, so Finished returns this object to a pool only if the factory
	/// overload ran earlier.
	/// </summary>
	public void PlayAnimation(int subBlood)
	{
		this.gameObject.SetActiveRecursively(true);
		
		//Blood
		SetContent(subBlood);
		
		//播放动画
		tweenAlpha.PlayForward();
		tweenAlpha.ResetToBeginning();
	}
	
	private void SetContent(int subBlood)
	{
		labelBlood.text = subBlood.ToString();
	}
	
	//动画播放完代理
	public void Finished()
	{
		gameObject.SetActiveRecursively(false);
		
		if (uiFactory != null)
			uiFactory.CollectBlood(this);
	}
}
