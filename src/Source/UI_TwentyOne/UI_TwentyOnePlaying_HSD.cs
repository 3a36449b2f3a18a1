/*
 * Runs the stand, hit and double buttons for the player's turn. Stand and hit each play a sound
 * and send an FSM message to the controlled player's ID. Double first charges a second stake equal
 * to the current bet, in gems or gold according to the bet type, or opens the store through the
 * parent window when funds are short; only after a successful charge does it raise the bet and
 * send its message. Show picks which buttons remain for the given state.
 */
using UnityEngine;

public class UI_TwentyOnePlaying_HSD : MonoBehaviour 
{
    /// <summary>
    /// Set by every Show; DoubleBet and UpdateCost read the bet type through it, so Show must run
    /// before either of them.
    /// </summary>
    private UI_TwentyOnePlaying uiShooting = null;

    public UIButton buttonStand;
    public UIButton buttonHit;
    public UIButton buttonDouble;
    public GameObject doubleCost;
    public UILabel lCost;
    public UISprite sCostType;

    private bool buttonEnable = true;

    // Use this for initialization
	void Start () 
    {
        UIEventListener.Get(buttonStand.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonHit.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonDouble.gameObject).onClick = ButtonOnClicked;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!buttonEnable)
            return;
	}

    public void Show(UI_TwentyOnePlaying _uiSP, TwentyOneWindowState state)
    {
        uiShooting = _uiSP;
        // This reactivates every child, including buttons hidden by an earlier ShowHS or ShowS, so
        // each state starts with all three buttons shown before the switch hides some.
        this.gameObject.SetActiveRecursively(true);

        switch (state)
        {
            case TwentyOneWindowState.ShowHSD:
                // Only ShowHSD keeps the double cost visible, so only this state refreshes the
                // label.
                UpdateCost();
                break;
            case TwentyOneWindowState.ShowHS:
                buttonDouble.gameObject.SetActiveRecursively(false);
                doubleCost.SetActiveRecursively(false);
                break;
            case TwentyOneWindowState.ShowS:
                buttonDouble.gameObject.SetActiveRecursively(false);
                buttonHit.gameObject.SetActiveRecursively(false);
                doubleCost.SetActiveRecursively(false);
                break;
        }

        EnableButtons();
    }

    public void Hide(object param)
    {
        this.gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonEnable = true;
        buttonStand.isEnabled = true;
        buttonHit.isEnabled = true;
        buttonDouble.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        buttonStand.isEnabled = false;
        buttonHit.isEnabled = false;
        buttonDouble.isEnabled = false;
    }

    private void ButtonOnClicked(GameObject button)
    {
        if (button == buttonStand.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_TwentyOneStand);
        }
        else if (button == buttonHit.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_TwentyOneHit);
        }
        else if (button == buttonDouble.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            DoubleBet();
        }
    }

    private void DoubleBet()
    {
        // The double costs the current bet again. With a bet of 100 and 250 gold, 100 is taken,
        // leaving 150, and BetNumber becomes 200; with only 80 gold the store opens and nothing
        // changes.
        int cost = TwentyOneCtrl.BetNumber;
        int has = 0;

        switch (uiShooting.GetBetType())
        {
            case PriceType.Gem:
                has = GameDataSave.Gem;
                if (has < cost)
                {
                    // Returns before any deduction, so neither the bet nor the funds change.
                    uiShooting.uiTwentyOne.CommonButtonClicked(UICommonButtons.GemAdd);
                    return;
                }
                else
                {
                    GameDataSave.AddGem(-cost);
                }
                break;
            case PriceType.Gold:
                has = GameDataSave.Gold;
                if (has < cost)
                {
                    uiShooting.uiTwentyOne.CommonButtonClicked(UICommonButtons.GoldAdd);
                    return;
                }
                else
                {
                    GameDataSave.AddGold(-cost);
                }
                break;
        }

        TwentyOneCtrl.BetNumber += cost;
        // Refreshes the shared money display after the deduction.
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_TwentyOneDouble);
    }

    private void UpdateCost()
    {
        // Shows the current bet as the cost, since doubling charges that same amount.
        lCost.text = TwentyOneCtrl.BetNumber.ToString();

        switch (uiShooting.GetBetType())
        {
            case PriceType.Gem:
                sCostType.spriteName = MyString.CommonGemName;
                break;
            case PriceType.Gold:
                sCostType.spriteName = MyString.CommonGoldName;
                break;
        }
    }
};
