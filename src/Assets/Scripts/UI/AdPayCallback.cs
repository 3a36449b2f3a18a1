using System;
using UnityEngine;

/// <summary>
///  支付回调 类
/// </summary>
/// <remarks>
/// The ad SDK (Adunion4Unity) answers a Pay or store dialog with a message to this object.
/// SetCallback(callback)  --the game's handler of the request (BillingManager.onPurcaseSuccess)
/// </remarks>
public class AdPayCallback : MonoBehaviour {
    private static AdPayCallback instance;
    public static AdPayCallback Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("AdPayCallback");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<AdPayCallback>();
            }
            return instance;
        }
    }

    private Action<string> payCallback;

    public void SetCallback(Action<string> callback)
    {
        payCallback = callback;
    }

    /// <summary>
    /// 购买成功: the goods paid are handed to the handler
    /// </summary>
    public void OnPaySuccess(string sku)
    {
        Debug.Log("+++ AdPayCallback.OnPaySuccess: " + sku);
        if (payCallback != null)
        {
            payCallback(sku);
        }
        payCallback = null;
    }

    /// <summary>
    /// 购买失败: the request ends with no goods
    /// </summary>
    public void OnPayFailed(string sku)
    {
        Debug.Log("+++ AdPayCallback.OnPayFailed: " + sku);
        payCallback = null;
    }
}
