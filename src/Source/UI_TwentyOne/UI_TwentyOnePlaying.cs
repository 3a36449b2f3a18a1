/*
 * Hosts the in-round twenty-one panel and drives its child panels. Show resumes time, hides every
 * child, opens the bet panel for Playing_Bet and enables input. SetWindowState then swaps the
 * score, hit/stand/double, insurance and game-over panels as callers request. The give-up button
 * freezes time and locks every child's buttons until UIGiveUpButton gets the answer, and bet-type
 * and score requests are passed on to the bet and score panels.
 */
using UnityEngine;

public enum TwentyOneWindows
{
    Null,
    /// <summary>
    /// Null is 0 and Playing_Bet is pinned to 1, so Playing_InsuranceBet is 2 and Ready2Enter is 3.
    /// </summary>
    Playing_Bet = 1,
    Playing_InsuranceBet,
    Ready2Enter,
};

public class UI_TwentyOnePlaying : MonoBehaviour
{
    private TwentyOneWindows showWhich;
    [HideInInspector]
    public UI_TwentyOne uiTwentyOne;
    public UI_TwentyOneGiveUp uiGiveUp;
    public UI_TwentyOneBet uiBet;
    public UI_TwentyOneInsurance uiInsurance;
    public UI_TwentyOneScore uiScore;
    public UI_TwentyOnePlaying_HSD uiHSD;
    public UI_TwentyOneGameOver uiCalculate;

    public UIButton buttonGiveUp;

    /// <summary>
    /// Tracks the state last set by EnableButtons or DisableButtons.
    /// </summary>
    private bool buttonEnable = true;

	// Use this for initialization
	void Start () 
    {
        UIEventListener.Get(buttonGiveUp.gameObject).onClick = ButtonOnClicked;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!buttonEnable)
            return;
	}

    public void Show(UI_TwentyOne _uiSP, TwentyOneWindows _showWhich)
    {
        // Hide or the give-up flow may have frozen time, so showing the panel always resumes it at
        // 1.
        GameCtrl.SetTimeScale(1f);
        uiTwentyOne = _uiSP;
        showWhich = _showWhich;
        this.gameObject.SetActiveRecursively(true);

        // Every child starts hidden so panels from an earlier round don't linger; only the bet
        // panel is reopened below.
        uiScore.Hide(null);
        uiGiveUp.Hide(true);
        uiBet.Hide(null);
        uiInsurance.Hide(null);
        uiCalculate.Hide(true);
        uiHSD.Hide(null);

        // The shared coin and gem bar reports its add buttons to CommonButtonClicked; Hide removes
        // the bar again.
        UI_Manage.GetInstance().uiCommon.Show(UICommonType.Coin_Gem, CommonButtonClicked);

        // Only Playing_Bet opens a child here; any other value leaves every child hidden.
        switch (_showWhich)
        {
            case TwentyOneWindows.Playing_Bet:
                uiBet.Show(this);
                break;
        }

        EnableButtons();
    }

    public void Hide()
    {
        GameCtrl.SetTimeScale(0f);
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Coin_Gem);
        this.gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonEnable = true;
        buttonGiveUp.isEnabled = true;

        uiGiveUp.EnableButtons();
        uiBet.EnableButtons();
        uiInsurance.EnableButtons();
        uiHSD.EnableButtons();
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        buttonGiveUp.isEnabled = false;

        uiGiveUp.DisableButtons();
        uiBet.DisableButtons();
        uiInsurance.DisableButtons();
        uiHSD.DisableButtons();
    }

    public void KeyEscapeClicked()
    {
        // Escape counts as a give-up press only while that button's object is active.
        if (buttonGiveUp.gameObject.active)
        {
            ButtonOnClicked(buttonGiveUp.gameObject);
        }
    }

    private void ButtonOnClicked(GameObject button)
    {
        if (button == buttonGiveUp.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            // Freezing time and locking the buttons keeps the round still while the confirmation
            // is open; the No answer undoes both.
            GameCtrl.SetTimeScale(0f);
            DisableButtons();
            uiGiveUp.Show(this);
        }
    }

    public void CommonButtonClicked(UICommonButtons button)
    {
        switch (button)
        {
            case UICommonButtons.GemAdd:
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.TwentyOneUI));
                break;
            case UICommonButtons.GoldAdd:
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.TwentyOneUI));
                break;
        }
    }

    public void UIGiveUpButton(SelectedButton button)
    {
        switch (button)
        {
            case SelectedButton.Yes:
                {
                    // Yes resumes time and hands the give-up to GameCtrl; the buttons stay
                    // disabled here.
                    GameCtrl.SetTimeScale(1f);
                    GameCtrl.GetInstance().TwentyOneGameGiveUp();
                }
                break;
            case SelectedButton.No:
                GameCtrl.SetTimeScale(1f);
                uiGiveUp.Hide(false);
                EnableButtons();
                break;
        }
    }

    public void SetWindowState(TwentyOneWindowState state)
    {
        switch (state)
        {
            case TwentyOneWindowState.HideBetShowScore:
                uiBet.Hide(null);
                uiScore.Show(this);
                break;
            // All three states go to the same panel, whose Show decides which of hit and double
            // stay visible.
            case TwentyOneWindowState.ShowHSD:
                uiHSD.Show(this,state);
                break;
            case TwentyOneWindowState.ShowHS:
                uiHSD.Show(this, state);
                break;
            case TwentyOneWindowState.ShowS:
                uiHSD.Show(this, state);
                break;
            case TwentyOneWindowState.ShowInsurance:
                uiInsurance.Show(this);
                break;
            case TwentyOneWindowState.HideHSD:
                uiHSD.Hide(null);
                break;
            case TwentyOneWindowState.HideInsurance:
                uiInsurance.Hide(null);
                break;
            case TwentyOneWindowState.ShowGameOver:
                uiScore.Hide(null);
                uiCalculate.Show(this);
                break;
        }
    }

    public PriceType GetBetType()
    {
        return uiBet.GetBetType();
    }

    public void UpdateScore(bool Finish)
    {
        uiScore.UpdateScore(Finish);
    }
};
