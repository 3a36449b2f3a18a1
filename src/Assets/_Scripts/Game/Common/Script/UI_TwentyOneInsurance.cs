/*
 * Insurance offer during a blackjack round, priced at half the stored stake in the bet currency.
 * Show enables the buttons, fills in the cost and currency icon, and the first time ever also
 * opens the hint panel, saving that it was seen. No sends an insurance refusal to the player
 * controller; Yes checks the balance, deducts the cost, refreshes the money bar and sends the
 * acceptance.
 */
using UnityEngine;

public class UI_TwentyOneInsurance : MonoBehaviour
{
    public UI_TwentyOneInsuranceHints uiInsuranceHints;
    private UI_TwentyOnePlaying uiShooting;

    public UIButton buttonYes;
    public UIButton buttonNo;

    public UILabel lCost;
    public UISprite sCostType;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(buttonYes.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonNo.gameObject).onClick = ButtonOnClicked;

        AssetsManager.printLabel(uiInsuranceHints.gameObject);
    }

    public void Show(UI_TwentyOnePlaying _uiSP)
    {
        this.uiShooting = _uiSP;

        this.gameObject.SetActiveRecursively(true);
        this.EnableButtons();
        this.UpdateCost();

        // The flag is saved before Show, so the hints appear only once; later shows hide them at
        // once without animation.
        if (!GameDataSave.Has21InsuranceHints) {
            GameDataSave.Has21InsuranceHints = true;
            this.uiInsuranceHints.Show();
        }
        else {
            this.uiInsuranceHints.Hide(true);
        }
    }

    public void Hide(System.Object param)
    {
        this.gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        this.buttonYes.isEnabled = true;
        this.buttonNo.isEnabled = true;
    }

    public void DisableButtons()
    {
        this.buttonYes.isEnabled = false;
        this.buttonNo.isEnabled = false;
    }

    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonYes.gameObject) {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);

            ClickedInsuranceYes();
        }
        else if (button == buttonNo.gameObject) {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);

            MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_TwentyOneInsuranceNo);
        }
    }

    private void ClickedInsuranceYes()
    {
        // Integer halving: a stake of 150 costs 75 and a stake of 50 costs 25; UpdateCost uses the
        // same formula, so the label matches the charge.
        int cost = TwentyOneCtrl.BetNumber / 2;
        int myBet = 0;

        PriceType priceType = uiShooting.GetBetType();
        switch (priceType) {
            case PriceType.Gem:
                myBet = GameDataSave.Gem;
                // A short balance opens the top-up screen and returns without sending a message,
                // so the dialog stays open.
                if (myBet < cost) {
                    uiShooting.uiTwentyOne.CommonButtonClicked(UICommonButtons.GemAdd);
                    return;
                }
                GameDataSave.AddGem(-cost);
                break;
            case PriceType.Gold:
                myBet = GameDataSave.Gold;
                if (myBet < cost) {
                    uiShooting.uiTwentyOne.CommonButtonClicked(UICommonButtons.GoldAdd);
                    return;
                }
                GameDataSave.AddGold(-cost);
                break;
        }

        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();

        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_TwentyOneInsuranceYes);
    }

    void UpdateCost()
    {
        this.lCost.text = (TwentyOneCtrl.BetNumber / 2).ToString();

        PriceType priceType = uiShooting.GetBetType();
        switch (priceType) {
            case PriceType.Gem:
                this.sCostType.spriteName = MyString.CommonGemName;
                break;
            case PriceType.Gold:
                this.sCostType.spriteName = MyString.CommonGoldName;
                break;
        }
    }
}
