/*
 * Entry window of the dart game, where the player sets a bet and picks one or two players. The bet
 * starts at initBet on each Show and moves in steps of addNum, clamped to minBet through maxBet.
 * Choosing a player count pays the bet from the saved gold or gems and starts the game through
 * GameCtrl. If the balance is short, it opens the store through UI_Dart instead. UI_Dart reads the
 * chosen bet, currency and player count back through the getters.
 */
using UnityEngine;

public class UI_DartEnter : MonoBehaviour
{
    /// <summary>
    /// Currency of the bet; it decides both which balance is checked and which icon UpdateBet
    /// shows.
    /// </summary>
    public PriceType priceType = PriceType.Gold;
    public int initBet = 100;
    public int minBet = 50;
    public int maxBet = 500;
    public int addNum = 50;
    public UI_AnimationCtrl uiAnimationCtrl;
    private UI_Dart uiDart;
    public UIButton buttonBack;
    public UIButton buttonOnePlayer;
    public UIButton buttonTwoPlayer;
    public UIButton buttonSub;
    public UIButton buttonAdd;
    public UILabel lBetNum;
    public UISprite sBetType;
    public UILabel lShootGameDescribe;
    /// <summary>
    /// Current bet, reset to initBet on each Show.
    /// </summary>
    private int curBet = 100;
    /// <summary>
    /// Player count set by the last one- or two-player click, before payment is checked.
    /// </summary>
    private int curPlayersNum = 1;

    /// <summary>
    /// Charges the bet and starts the game. With 80 gold and a bet of 100, the store opens and
    /// nothing is charged; with 150 gold, 100 is taken off, leaving 50.
    /// </summary>
    private void AcceptShootGame()
    {
        int num = 0;
        switch (this.priceType)
        {
            case PriceType.Gold:
                num = GameDataSave.Gold;
                // A balance equal to the bet is enough.
                if (num < this.curBet)
                {
                    this.uiDart.CommonButtonClicked(UICommonButtons.GoldAdd);
                    return;
                }
                GameDataSave.AddGold(-this.curBet);
                break;

            case PriceType.Gem:
                num = GameDataSave.Gem;
                if (num < this.curBet)
                {
                    this.uiDart.CommonButtonClicked(UICommonButtons.GemAdd);
                    return;
                }
                GameDataSave.AddGem(-this.curBet);
                break;
        }
        AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.dart_game_play, 1);
        // After payment, the buttons of all three dart windows are disabled and the coin bar is
        // refreshed before the game starts.
        this.uiDart.DisableButtons();
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
        GameCtrl.GetInstance().AcceptDartGame();
    }

    public void AnimationOutFinished()
    {
        base.gameObject.SetActiveRecursively(false);
    }

    public PriceType GetBetType()
    {
        return this.priceType;
    }

    public int GetBetNumber()
    {
        return this.curBet;
    }

    public int GetPlayerNumber()
    {
        return this.curPlayersNum;
    }

    public void ButtonOnClicked(GameObject button)
    {
        if (button == this.buttonBack.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1f);
            // Back closes the whole dart UI through UI_Manage, hides the coin/gem bar and leaves
            // the dart game.
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Dart_Hide, null);
            UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Coin_Gem);
            // When the dart game was opened from the playing UI, that UI's common bar and buttons
            // are restored.
            if (this.uiDart.uiPara.whichCallMe == UIWindows.PlayingUI)
            {
                UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
                UI_Manage.GetInstance().uiPlayingUICreator.EnableButtons();
            }
            GameCtrl.GetInstance().DartGameOverLeave();
        }
        else if (button == this.buttonOnePlayer.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            this.curPlayersNum = 1;
            this.AcceptShootGame();
        }
        else if (button == this.buttonTwoPlayer.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            this.curPlayersNum = 2;
            this.AcceptShootGame();
        }
        else if (button == this.buttonAdd.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            // With the defaults, 100 + 50 gives 150. At 500 another Add stays at 500, and at 50
            // Sub stays at 50.
            this.curBet = Mathf.Clamp(this.curBet + this.addNum, this.minBet, this.maxBet);
            this.UpdateBet();
        }
        else if (button == this.buttonSub.gameObject)
        {
            AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
            this.curBet = Mathf.Clamp(this.curBet - this.addNum, this.minBet, this.maxBet);
            this.UpdateBet();
        }
    }

    public void DisableButtons()
    {
        this.buttonBack.isEnabled = false;
        this.buttonOnePlayer.isEnabled = false;
        this.buttonTwoPlayer.isEnabled = false;
        this.buttonSub.isEnabled = false;
        this.buttonAdd.isEnabled = false;
    }

    public void EnableButtons()
    {
        this.buttonBack.isEnabled = true;
        this.buttonOnePlayer.isEnabled = true;
        this.buttonTwoPlayer.isEnabled = true;
        this.buttonSub.isEnabled = true;
        this.buttonAdd.isEnabled = true;
    }

    /// <summary>
    /// param is ignored; the fade-out plays and deactivates the window when it finishes.
    /// </summary>
    public void Hide(object param)
    {
        this.uiAnimationCtrl.Hide(false);
    }

    public void KeyEscapeClicked()
    {
        // Escape acts as Back while the back button is active.
        if (this.buttonBack.gameObject.active)
        {
            this.ButtonOnClicked(this.buttonBack.gameObject);
        }
    }

    private void Start()
    {
        UIEventListener.Get(this.buttonBack.gameObject).onClick = new UIEventListener.VoidDelegate(this.ButtonOnClicked);
        UIEventListener.Get(this.buttonOnePlayer.gameObject).onClick = new UIEventListener.VoidDelegate(this.ButtonOnClicked);
        UIEventListener.Get(this.buttonTwoPlayer.gameObject).onClick = new UIEventListener.VoidDelegate(this.ButtonOnClicked);
        UIEventListener.Get(this.buttonSub.gameObject).onClick = new UIEventListener.VoidDelegate(this.ButtonOnClicked);
        UIEventListener.Get(this.buttonAdd.gameObject).onClick = new UIEventListener.VoidDelegate(this.ButtonOnClicked);
    }

    public void Show(UI_Dart _uiSP)
    {
        this.uiDart = _uiSP;
        base.gameObject.SetActiveRecursively(true);
        // Each Show restarts at initBet instead of keeping the last bet.
        this.curBet = this.initBet;
        this.UpdateBet();
        this.EnableButtons();
        this.uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, new UI_AnimationCtrl.AnimationOutFinishListener(this.AnimationOutFinished));
    }

    public void UpdateBet()
    {
        switch (this.priceType)
        {
            case PriceType.Gold:
                this.sBetType.spriteName = MyString.CommonGoldName;
                break;

            case PriceType.Gem:
                this.sBetType.spriteName = MyString.CommonGemName;
                break;
        }
        this.lBetNum.text = this.curBet.ToString();
    }
}
