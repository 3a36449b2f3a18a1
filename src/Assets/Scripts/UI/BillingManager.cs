/*
 * A persistent singleton that starts billing on the Android activity when it is created and sends
 * purchases to Adunion4Unity by product ID. It grants rewards when the success callback reports a
 * SKU. GOODS_ID, GOODS_PRICE, COINS_ADD and COINS_Type are parallel arrays indexed by product.
 * Purchase ids past GOODS_ID continue into LTO_ID. Static fields hold the ad success delegate and
 * the time when the server-time message arrived. UnityAdsCallBack invokes that delegate after
 * resetting the full-screen timer in AndroidUnityInteract.
 */
using System;
using UnityEngine;

/// <summary>
///  内购 类
/// </summary>
/// <remarks>
/// api：
/// callBilling(int id)  --购买
/// </remarks>
public class BillingManager : MonoBehaviour {
    /// <summary>
    /// AndroidUnityInteract's video-ad methods take this delegate type.
    /// </summary>
    public delegate void PlayUnityAdsSuccess();


    /// <summary>
    /// This equals GOODS_ID.Length. callBilling checks against the array lengths, not against this
    /// constant.
    /// </summary>
    public const int GOODS_COUNT = 12;

    public static BillingManager instance;
    /// <summary>
    /// Indices 0 to 5 are gold packs and 6 to 11 are gem packs. onPurcaseSuccess relies on this
    /// split through its i &lt; 6 test, so the order must stay aligned with the other three arrays.
    /// </summary>
    public static string[] GOODS_ID = new string[]
    {
        "cowboy_gold_1",
        "cowboy_gold_2",
        "cowboy_gold_3",
        "cowboy_gold_4",
        "cowboy_gold_5",
        "cowboy_gold_6",
        "cowboy_gem_1",
        "cowboy_gem_2",
        "cowboy_gem_3",
        "cowboy_gem_4",
        "cowboy_gem_5",
        "cowboy_gem_6"
    };
    public static float[] GOODS_PRICE = new float[]
    {
        1.99f,
        4.99f,
        9.99f,
        19.99f,
        49.99f,
        99.99f,
        1.99f,
        4.99f,
        9.99f,
        19.99f,
        49.99f,
        99.99f,
    };
    /// <summary>
    /// Example: index 8, "cowboy_gem_3", adds 300 gems, because COINS_Type[8] is Gem.
    /// </summary>
    public static int[] COINS_ADD = new int[]
    {
        5000,
        13000,
        30000,
        65000,
        170000,
        350000,
        50,
        130,
         300,
         650,
         1700,
         3500,
    };
    public static PriceType[] COINS_Type = new PriceType[]
    {
        PriceType.Gold,
        PriceType.Gold,
        PriceType.Gold,
        PriceType.Gold,
        PriceType.Gold,
        PriceType.Gold,
        PriceType.Gem,
        PriceType.Gem,
        PriceType.Gem,
        PriceType.Gem,
        PriceType.Gem,
        PriceType.Gem,

    };
    /// <summary>
    /// Purchase ids 12, 13 and 14 map to these entries, at the id minus GOODS_ID.Length.
    /// </summary>
    public static string[] LTO_ID = new string[]
    {
        "cowboy_lto_1",
        "cowboy_lto_2",
        "cowboy_lto_3"
    };

    /// <summary>
    /// The value -1 stays until HasUpdateSeverTime records the realtime.
    /// </summary>
    public static float RealTimeWhenGetServeTime = -1;

    public static PlayUnityAdsSuccess playerUnityAdsSuccess = null;

    #region MonoBehaviour
    private void Awake()
    {
		if (instance != null)
		{
            UnityEngine.GameObject.Destroy(gameObject);
            return;
		}
        else
        {
            instance = this;
            // With no namespace on the class, this renames the object to "BillingManager".
            gameObject.name = this.GetType().ToString();

            UnityEngine.GameObject.DontDestroyOnLoad(this);

            // Billing starts only if AndroidUnityInteract.currentActivity is already set.
            // Otherwise the call does nothing.
            createBilling();
        }
    }

	private void OnDestroy()
	{
        if (this == instance)
        {
            instance = null;
        }
	}
    #endregion

    #region Billing

    /// <summary>
    /// 创建一个Billing 服务
    /// 需要提前调用
    /// </summary>
    public void createBilling()
    {
        if (AndroidUnityInteract.currentActivity != null)
        {
            AndroidUnityInteract.currentActivity.Call("internalStartBilling");
        }
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public void closeBilling()
    {
        if (AndroidUnityInteract.currentActivity != null)
        {
            AndroidUnityInteract.currentActivity.Call("internalEndBilling");
        }

    }

    /// <summary>
    /// 内购接口
    /// </summary>
    /// <param name="id">道具id</param>
    public void callBilling(int id)
    {
        Adunion4Unity.Instance.CloseBanner();
        Debug.Log("+++  callBilling(int id): " + id);
		// Valid ids run from 0 to 14. Example: id 13 pays for LTO_ID[1], "cowboy_lto_2".
		if (id < 0 || id >= GOODS_ID.Length + LTO_ID.Length)
		{
			Debug.LogError("callBilling error: wrong id");
			return;
		}

        if (id < GOODS_ID.Length)
        {
            Adunion4Unity.Instance.Pay(id, GOODS_ID[id]);
        }
        else 
        {
            Adunion4Unity.Instance.Pay(id, LTO_ID[id - GOODS_ID.Length]);
        }
        // The success handler is registered after the payment request and always points at the
        // singleton's method.
        AdPayCallback.Instance.SetCallback(instance.onPurcaseSuccess);
    }

    /// <summary>
    /// 购买成功的回调接口
    /// </summary>
    /// <param name="purchaseSku">成功购买的道具id</param>
    public void onPurcaseSuccess(string purchaseSku)
    {
        // SKUs are matched exactly. A gold or gem pack returns here after its reward, analytics
        // event and sound.
        for (int i = 0; i < GOODS_ID.Length; i++)
        {
            if (purchaseSku.Equals(GOODS_ID[i]))
            {
                _doAddCoins(i);
                if (i < 6)
                {
                    AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.gold_buy, COINS_ADD[i]);
                    AudioController.GetInstance().PlaySound(AudioName.get_golds, 1f);
                }
                else
                {
                    AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.diamond_buy, COINS_ADD[i]);
                    AudioController.GetInstance().PlaySound(AudioName.get_diamonds, 1f);
                }
                return;
            }
        }
        // These fixed SKU strings each grant a set amount: "1001" and "1004" give 2000 gold, and
        // "1002" and "1003" give 50 gems. Each is saved and shown right away.
        if (purchaseSku.Equals("1001"))
        {
            GameDataSave.AddGold(2000);
            GameDataSave.SaveGold(GameDataSave.Gold);
            PlayerPrefs.Save();
            UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
            return;
        }
        if (purchaseSku.Equals("1004"))
        {
            GameDataSave.AddGold(2000);
            GameDataSave.SaveGold(GameDataSave.Gold);
            PlayerPrefs.Save();
            UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
            return;
        }
        if (purchaseSku.Equals("1002") || purchaseSku.Equals("1003"))
        {
            GameDataSave.AddGem(50);
            GameDataSave.SaveGem(GameDataSave.Gem);
            PlayerPrefs.Save();
            UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
            return;
        }
        // The bound 3 matches LTO_ID.Length.
        for (int i = 0; i < 3; i++)
        {
            if (purchaseSku.Equals(LTO_ID[i]))
            {
                // Money and the hint update only when LimitedOfferLoader accepts the purchase. The
                // offer UI refreshes either way.
                if (LimitedOfferLoader.BuyedItem(i))
                {
                    UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
                    UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.LTOtrade, 4f);
                }
                UI_Manage.GetInstance().uiSpecialOfferCreator.UpdateState();
                return ;
            }
        }
        // An unmatched SKU grants nothing and is only logged.
        Debug.LogError("onPurcaseSuccess, but goods id return error");
    }

    public void _doAddCoins(int index)
    {
        // The switch has no default, so another PriceType adds nothing but still flushes
        // PlayerPrefs and refreshes the money UI.
        switch (COINS_Type[index])
        {
            case PriceType.Gem:
                GameDataSave.AddGem(COINS_ADD[index]);
                GameDataSave.SaveGem(GameDataSave.Gem);
                break;
            case PriceType.Gold:
                GameDataSave.AddGold(COINS_ADD[index]);
                GameDataSave.SaveGold(GameDataSave.Gold);
                break;
        }
        PlayerPrefs.Save();
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
    }

    #endregion

    #region Server time
    /// <summary>
    /// 更新Activity 
    /// <remarks>应该别调用了，Adunion代替</remarks>
    /// </summary>
    public void ShouldUpdateInteractAcitivity()
    {
        // The Java class is created once, but currentActivity is read again on every call.
        if (AndroidUnityInteract.jc == null)
        {
            AndroidUnityInteract.jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        }
        AndroidUnityInteract.currentActivity = AndroidUnityInteract.jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void HasUpdateSeverTime(string str)
    {
        Debug.Log("HasUpdateSeverTime");
        RealTimeWhenGetServeTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 广告回调 Adunion4UnityAndroid.playVideo
    /// </summary>
    /// <param name="state"></param>
    public void UnityAdsCallBack(string state)
    {
        // The state string is ignored. The timer is reset before the delegate runs, and the
        // delegate stays set after it is invoked.
        AndroidUnityInteract.ResetFullScreenTime();
        if (playerUnityAdsSuccess != null)
        {
            playerUnityAdsSuccess();
        }
    }
	#endregion 
}
