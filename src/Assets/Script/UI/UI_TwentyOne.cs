/*
 * Hosts the twenty-one game screen and switches between its enter panel and its playing panel.
 * UIToPara says which sub-window to show and which window opened it. Show pauses time and hides
 * every child, then SetCurrentWindow shows only the chosen panel. Escape, Hide and button enabling
 * are routed to the panels according to uiPara.showWhich, and the currency bar on the enter page
 * opens the store on the matching currency.
 */
using UnityEngine;

	public class UIToPara
	{
		public TwentyOneWindows showWhich;
		public UIWindows        whichCallMe;
		
		public UIToPara(){}
		public UIToPara(TwentyOneWindows _windows,UIWindows _whichCall){showWhich = _windows;whichCallMe = _whichCall;}
	}


	public class UI_TwentyOne : MonoInstance<UI_TwentyOne>,UIBase
	{
		public UI_TwentyOneEnter uiTwentyOneEnter;
		public UI_TwentyOnePlaying uiTwentyOneShooting;

        public UI_WordsHintAlpha uiBlackjack;
        public UI_WordsHintAlpha uiBust;
		bool hasSetScale = false;
		[HideInInspector]
		public UIToPara uiPara = new UIToPara();

		bool buttonEnable = true;
	
		void Update()
		{
			if(!buttonEnable)
				return;
		}

        public void KeyEscapeClicked()
        {
            if (this.gameObject.active)
            {
                // Ready2Enter goes to the enter panel; every other window value goes to the
                // playing panel.
                switch (uiPara.showWhich)
                {
                    case TwentyOneWindows.Ready2Enter:
                        {
                            uiTwentyOneEnter.KeyEscapeClicked();
                        }
                        break;

                    default:
                        {
                            uiTwentyOneShooting.KeyEscapeClicked();
                        }
                        break;
                }

            }
        }

        public void SetCurrentWindow(TwentyOneWindows window, UIWindows whichCallMe)
        {
            uiPara.showWhich = window;
            uiPara.whichCallMe = whichCallMe;
            switch (uiPara.showWhich)
            {
                case TwentyOneWindows.Ready2Enter:
                    {
                        // The coin and gem bar reports its add buttons to CommonButtonClicked.
                        UI_Manage.GetInstance().uiCommon.Show(UICommonType.Coin_Gem, CommonButtonClicked);
                        uiTwentyOneEnter.Show(this);
                    }
                    break;

                default:
                    {
                        uiTwentyOneShooting.Show(this, uiPara.showWhich);
                    }
                    break;
            }
        }

		public void 	Show(object param)
		{
			if(!hasSetScale){
				this.transform.localScale = Vector3.one;
				hasSetScale = true;
			}

            GameCtrl.SetTimeScale(0f);
			// A param that is not a UIToPara throws here; a null one leaves uiPara null, and the
			// next uiPara access throws.
			uiPara = (UIToPara)param;

			// All children are deactivated and only the root is turned back on, so only the panel
			// chosen below becomes visible.
			this.gameObject.SetActiveRecursively(false);
			this.gameObject.active = true;

            SetCurrentWindow(uiPara.showWhich, uiPara.whichCallMe);

            UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		}


		public void Hide(object param)
		{
			// Null and Playing_Bet deactivate the whole screen. Ready2Enter hides the enter panel
			// if it is showing, otherwise the screen, and also hides an active playing panel. Any
			// other value only restores time and escape handling below.
			switch(uiPara.showWhich){
            case TwentyOneWindows.Null:
                    {
                        this.gameObject.SetActiveRecursively(false);
                    }
                    break;

                case TwentyOneWindows.Ready2Enter:
                    {

                        if (uiTwentyOneEnter.gameObject.active)
                        {
                            uiTwentyOneEnter.Hide(null);
                        }
                        else
                        {
                            this.gameObject.SetActiveRecursively(false);
                        }

                        if (uiTwentyOneShooting.gameObject.active)
                        {
                            uiTwentyOneShooting.Hide();
                        }
                    }
                    break;

                case TwentyOneWindows.Playing_Bet:
                    {
                        this.gameObject.SetActiveRecursively(false);
                    }
                    break;
			}
            // Unpauses by setting the time scale to 1 and pops the escape listener pushed in Show.
            GameCtrl.SetTimeScale(1f);
            UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);

		}
		
		public void EnableButtons()
		{
			// The flag and both panels are switched together.
			buttonEnable = true;
			uiTwentyOneEnter.EnableButtons();
			uiTwentyOneShooting.EnableButtons();
		}
		
		public void DisableButtons()
		{
			buttonEnable = false;
			uiTwentyOneEnter.DisableButtons();
			uiTwentyOneShooting.DisableButtons();
		}

		public void CommonButtonClicked(UICommonButtons button)
		{
            switch (button)
            {
                case UICommonButtons.GemAdd:
                {
                    // The store is told it was opened from this screen.
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.TwentyOneUI));
                }
                break;

                case UICommonButtons.GoldAdd:
                {
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.TwentyOneUI));
                }
                break;
            }
		}

        public void ShowBlackjack()
        {
            uiBlackjack.PlayAppearAni();
        }

        public void ShowBust()
        {
            uiBust.PlayAppearAni();
        }

        public void UpdateScore(bool Finish)
        {
            uiTwentyOneShooting.UpdateScore(Finish);
        }

        public void SetWindowState(TwentyOneWindowState state)
        {
			// Records this screen as the caller before passing the state to the playing panel.
			uiPara.whichCallMe = UIWindows.TwentyOneUI;
			uiTwentyOneShooting.SetWindowState(state);
        }

		public PriceType GetBetType()
		{
			// The bet currency comes from the playing panel.
			return uiTwentyOneShooting.GetBetType();
		}
	}
