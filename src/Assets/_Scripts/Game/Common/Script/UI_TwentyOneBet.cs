/*
 * Lets the player pick a blackjack stake with add and subtract buttons or a scroll bar, then pays
 * it from the chosen currency. Show stores the playing panel used for top-ups, applies a smaller
 * range on very weak phones and syncs the label and bar. Every change to curBet goes through
 * UpdateBetState. Button steps and bar drags share curBet, and ShouldChangeBar stops a bar move
 * made by code from being read back as a user drag. AcceptGame deducts the stake, stores it in
 * TwentyOneCtrl.BetNumber and tells the player controller that the bet is placed.
 */
using UnityEngine;

public class UI_TwentyOneBet : MonoBehaviour
{
    private UI_TwentyOnePlaying uiPlaying;
    public UIButton buttonAdd;
    public UIButton buttonSub;
    public UIButton buttonBet;

    public UILabel lBetNum;
    public UISprite sBetType;
    public UIScrollBar uiScrollBar;
    private bool buttonEnable = true;

    /// <summary>
    /// Set to false just before code moves the scroll bar, so the next OnValueChange call is
    /// skipped once and turns it back to true.
    /// </summary>
    private bool ShouldChangeBar = true;


    public PriceType priceType = PriceType.Gold;

    /// <summary>
    /// Default stake range and step; Show lowers them to 50, 500 and 50 on very weak phones.
    /// </summary>
    private int minBet = 100;
    private int maxBet = 2000;

    private int addNum = 100;
    private int curBet = 100;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(buttonAdd.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonSub.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonBet.gameObject).onClick = ButtonOnClicked;
    }

    // Update is called once per frame
    void Update()
    {
        if (!buttonEnable) {
            return;
        }
    }

    public void Show(UI_TwentyOnePlaying _uiSP)
    {
        this.uiPlaying = _uiSP;

        this.gameObject.SetActiveRecursively(true);

        // On other phones curBet is not reset here, so a reopened panel keeps the last stake.
        if (GameSystemSetting.IsVeryBadPhone()) {
            minBet = 50;
            maxBet = 500;
            addNum = 50;
            curBet = 50;

        }

        UpdateBetState(true);

        this.EnableButtons();
    }

    public void Hide(System.Object param)
    {
        this.gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonEnable = true;
        this.buttonAdd.isEnabled = true;
        this.buttonSub.isEnabled = true;
        this.buttonBet.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        this.buttonAdd.isEnabled = false;
        this.buttonSub.isEnabled = false;
        this.buttonBet.isEnabled = false;
    }

    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonAdd.gameObject) {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            // Clamp keeps the stake inside the range: at 2000, another add leaves it at 2000, and
            // at 100 a subtract leaves it at 100.
            this.curBet = Mathf.Clamp(curBet + addNum, minBet, maxBet);
            UpdateBetState(true);
        }
        else if (button == buttonSub.gameObject) {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
            this.curBet = Mathf.Clamp(curBet - addNum, minBet, maxBet);
            UpdateBetState(true);
        }
        else if (button == buttonBet.gameObject) {
            AcceptGame();
            AudioController.GetInstance().PlaySound(AudioName.game_jack_bet);
        }
    }

    public void OnValueChange()
    {
        if (!ShouldChangeBar) {
            ShouldChangeBar = true;
            return;
        }
        // Values within 0.02 of either end snap to minBet or maxBet, so the extremes stay
        // reachable despite the rounding down below.
        if (uiScrollBar.value < 0.02f) {
            curBet = minBet;
        }
        else if (uiScrollBar.value > 0.98f) {
            curBet = maxBet;
        }
        else {
            // The cast truncates the product, then integer division snaps it down to a whole step:
            // with 100..2000, step 100 and value 0.5, 1900 * 0.5 = 950, 950 / 100 * 100 = 900, so
            // curBet = 1000.
            curBet = minBet + (int)((maxBet - minBet) * uiScrollBar.value) / addNum * addNum;
        }
        // False leaves the bar where the user dragged it instead of snapping it to the stepped
        // value.
        UpdateBetState(false);
    }

    void AcceptGame()
    {
        int myBet = 0;
        switch (priceType) {
            case PriceType.Gem:
                myBet = GameDataSave.Gem;
                // When the balance is short, the top-up screen opens and nothing is deducted or
                // sent.
                if (myBet < curBet) {
                    uiPlaying.CommonButtonClicked(UICommonButtons.GemAdd);
                    return;
                }
                GameDataSave.AddGem(-curBet);
                break;
            case PriceType.Gold:
                myBet = GameDataSave.Gold;
                if (myBet < curBet) {
                    uiPlaying.CommonButtonClicked(UICommonButtons.GoldAdd);
                    return;
                }
                GameDataSave.AddGold(-curBet);
                break;
        }

        // Reached only after the deduction; the result and insurance panels read this stored
        // stake.
        TwentyOneCtrl.BetNumber = curBet;
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();

        MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_TwentyOneFinishBet);
    }

    public PriceType GetBetType()
    {
        return priceType;
    }

    void UpdateBetState(bool changeScrollBar)
    {
        switch (priceType) {
            case PriceType.Gem:
                sBetType.spriteName = MyString.CommonGemName;
                break;
            case PriceType.Gold:
                sBetType.spriteName = MyString.CommonGoldName;
                break;
        }

        lBetNum.text = "" + curBet.ToString();

        if (changeScrollBar) {
            ShouldChangeBar = false;

            if (curBet == minBet) {
                uiScrollBar.value = 0.0f;
            }
            else if (curBet == maxBet) {
                uiScrollBar.value = 1.0f;
            }
            else {
                // Inverse of the bar mapping: curBet 1000 in 100..2000 gives 900 / 1900, about
                // 0.47.
                uiScrollBar.value = (float)(curBet - minBet) / (maxBet - minBet);
            }
        }

    }
}
