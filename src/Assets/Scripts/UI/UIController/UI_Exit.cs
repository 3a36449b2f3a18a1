/*
 * Asks the player to confirm quitting: Show opens the small full-screen view through
 * AndroidUnityInteract, registers an escape handler and fades the panel in, Yes saves and exits,
 * and No hides it again. While the panel is open, Update polls whether that view is visible and
 * uses SetTopDownState to slide a top and a bottom element apart or back to the centre. Hide
 * restores the time scale and pops the handler, and the object is deactivated by
 * AnimationOutFinished once the fade-out completes.
 */
using UnityEngine;

public class UI_Exit : MonoInstance<UI_Exit>, UIBase
{
    public UI_AnimationCtrl uiAnimationCtrl;

    public UIButton buttonNo;

    public UIButton buttonYes;
	
	public UIButton buttonMoreGame;
    
	private bool hasSetScale = false;

    public TweenPosition topPosTween;

    public TweenPosition downPosTween;

    /// <summary>
    /// Target local positions: the top element rests at y=50 in the middle state and at y=180 when
    /// pushed aside, and the bottom element at y=-50 and y=-184.
    /// </summary>
    private UnityEngine.Vector3 topTopPos = new UnityEngine.Vector3(0, 180f, 0);

    private UnityEngine.Vector3 topMidPos = new UnityEngine.Vector3(0, 50, 0);

    private UnityEngine.Vector3 downDownPos = new UnityEngine.Vector3(0, -184f, 0);

    private UnityEngine.Vector3 downMidPos = new UnityEngine.Vector3(0, -50, 0);

    public enum TopDownPosState
    {
        Middle = 0,

        TopDown = 1
    }

    /// <summary>
    /// Records the target the tweens were last sent to, so Update only retargets them when the
    /// view's visibility changes.
    /// </summary>
    private TopDownPosState topDownState = TopDownPosState.Middle;

    private UI_Manage.InputEscapeLisener inputEscapeLisener;
    


    private void Start()
    {
        UIEventListener.Get(buttonNo.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonYes.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonMoreGame.gameObject).onClick = ButtonOnClicked;
    }


	public void Show (object param)
	{
        AdVedioCallBack.Instance.ShowDelayFullScreen("13");
		if (!hasSetScale)
        {
            this.transform.localScale = Vector3.one;
            hasSetScale = true;
        }
        this.gameObject.SetActiveRecursively(true);
        // A fresh delegate is built on each Show and kept in the field, so Hide passes that same
        // object to PopInputEscapeLisener.
        inputEscapeLisener = new UI_Manage.InputEscapeLisener(KeyEscapeClicked);
        EnableButtons();
        UI_Manage.GetInstance().PushInputEscapeLisener(inputEscapeLisener);
        AndroidUnityInteract.showFullScreenSmallExit();
        uiAnimationCtrl.Show(UIAnimationType.Alpha, null, AnimationOutFinished);
        // Snaps both elements to their middle positions with no tween, so a panel reopened after
        // being pushed aside starts centred; Update then moves them if the view is showing.
        SetTopDownState(TopDownPosState.Middle, true);
		// The more-games button is switched off right after SetActiveRecursively(true) turned it
		// on along with the rest of the hierarchy.
		buttonMoreGame.gameObject.SetActiveRecursively(false);
	}

	public void Hide (object param)
	{
        DisableButtons();
        GameCtrl.RecoverTimeScale();
        UI_Manage.GetInstance().PopInputEscapeLisener(inputEscapeLisener);
        AndroidUnityInteract.hideFullScreenSmall();
        // The object stays active until the fade-out completes and calls AnimationOutFinished, the
        // callback registered in Show.
        uiAnimationCtrl.Hide(false);
	}

    public void AnimationOutFinished()
    {
        this.gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonNo.enabled = true;
        buttonYes.enabled = true;
		buttonMoreGame.enabled = true;
    }

    public void DisableButtons()
    {
        buttonNo.enabled = false;
        buttonYes.enabled = false;
		buttonMoreGame.enabled = false;
    }

    /// <summary>
    /// Escape acts as the No button, but only while that button's object is active.
    /// </summary>
    public void KeyEscapeClicked()
    {
        if (buttonNo.gameObject.active)
        {
            ButtonOnClicked(buttonNo.gameObject);
        }
    }

    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonNo.gameObject)//Close
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1f);
            Hide(null);
        }
        else if (button == buttonYes.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            // Data is saved before ExitGame so progress is stored before the game shuts down.
            GameDataSave.SaveDatas();
            Adunion4Unity.Instance.ExitGame();
			
        }
        else if(button == buttonMoreGame.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            AndroidUnityInteract.showMoreGames();
        }
    }

    void Update()
    {
        // Runs every frame: in Middle the elements move aside once the view appears, and in
        // TopDown they return once it disappears; nothing is called while the state already
        // matches.
        switch (topDownState)
        {
            case TopDownPosState.Middle:
                if (AndroidUnityInteract.isFullScreenSmallShowing())
                {
                    SetTopDownState(TopDownPosState.TopDown, false);
                }
                break;
            case TopDownPosState.TopDown:
                if (!AndroidUnityInteract.isFullScreenSmallShowing())
                {
                    SetTopDownState(TopDownPosState.Middle, false);
                }
                break;
        }
        
    }


    /// <summary>
    /// With enforce true, each element jumps to its target, its tween is disabled, and from and to
    /// are both set to the target so nothing moves if the tween is re-enabled. With enforce false,
    /// each tween runs from the element's current position to the target. For example, a top
    /// element at y=120 glides from 120 to 50 when the view closes.
    /// </summary>
    void SetTopDownState(TopDownPosState state, bool enforce)
    {
        switch (state)
        {
            case TopDownPosState.Middle:
                if (enforce)
                {
                    topPosTween.transform.localPosition = topMidPos;
                    topPosTween.enabled = false;
                    topPosTween.from = topMidPos;
                    topPosTween.to = topMidPos;

                    downPosTween.transform.localPosition = downMidPos;
                    downPosTween.enabled = false;
                    downPosTween.from = downMidPos;
                    downPosTween.to = downMidPos;
                    
                }
                else
                {
                    topPosTween.enabled = true;
                    topPosTween.from = topPosTween.transform.localPosition;
                    topPosTween.to = topMidPos;
                    topPosTween.PlayForward();
                    topPosTween.ResetToBeginning();

                    downPosTween.enabled = true;
                    downPosTween.from = downPosTween.transform.localPosition;
                    downPosTween.to = downMidPos;
                    downPosTween.PlayForward();
                    downPosTween.ResetToBeginning();
                }

                break;

            case TopDownPosState.TopDown:
                if (enforce)
                {
                    topPosTween.transform.localPosition = topTopPos;
                    topPosTween.enabled = false;
                    topPosTween.from = topTopPos;
                    topPosTween.to = topTopPos;

                    downPosTween.transform.localPosition = downDownPos;
                    downPosTween.enabled = false;
                    downPosTween.from = downDownPos;
                    downPosTween.to = downDownPos;
                    
                }
                else
                {
                    topPosTween.enabled = true;
                    topPosTween.from = topPosTween.transform.localPosition;
                    topPosTween.to = topTopPos;
                    topPosTween.PlayForward();
                    topPosTween.ResetToBeginning();

                    downPosTween.enabled = true;
                    downPosTween.from = downPosTween.transform.localPosition;
                    downPosTween.to = downDownPos;
                    downPosTween.PlayForward();
                    downPosTween.ResetToBeginning();
                }
                break;
        }
        // The state is recorded in both modes, and this is what stops Update from starting the
        // same move again.
        topDownState = state;
    }

}
