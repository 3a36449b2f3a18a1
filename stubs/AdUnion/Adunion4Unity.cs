using System.Collections.Generic;
using UnityEngine;

// Stands in for Adunion4Unity, the Unity side of the AdUnion ad and payment SDK. No ad network, store or server is reached:
// a video ad shows nothing and reports itself watched to the end; banners, video icons, full-screen ads and the reward dialog show nothing;
// Pay and ShowStoreDialog end unpaid (paid only when a test sets paid); server time and run time come from this machine's clock.
// Results reach the game as the SDK's Android side sends them: a message to a game object by name (UnitySendMessage), in a later frame.
public class Adunion4Unity : MonoBehaviour
{
    public static bool isFullScreen;
    public static bool needVideoIcon;
    public static bool needVideoIcon2;
    public static bool paid; // a test's own switch, off by default

    static Adunion4Unity instance;
    public static Adunion4Unity Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("Adunion4Unity");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<Adunion4Unity>();
            }
            return instance;
        }
    }

    List<string[]> messages = new List<string[]>();

    void Update()
    {
        List<string[]> sending = messages;
        messages = new List<string[]>();
        foreach (string[] m in sending)
        {
            GameObject target = GameObject.Find(m[0]);
            if (target != null)
            {
                target.SendMessage(m[1], m[2]);
            }
        }
    }

    void UnitySendMessage(string objectName, string method, string value)
    {
        messages.Add(new string[] { objectName, method, value });
    }

    public void ShowVideoAd(string id)
    {
        Debug.Log("Adunion4Unity.ShowVideoAd " + id + ": watched");
        UnitySendMessage("AdVedioCallBack", "OnVideoFinished", id);
    }

    public void Pay(int id, string sku)
    {
        Debug.Log("Adunion4Unity.Pay " + id + " " + sku + (paid ? ": paid" : ": not paid"));
        UnitySendMessage("AdPayCallback", paid ? "OnPaySuccess" : "OnPayFailed", sku);
    }

    public void ShowStoreDialog(int id)
    {
        Debug.Log("Adunion4Unity.ShowStoreDialog " + id + (paid ? ": paid" : ": not paid"));
        UnitySendMessage("AdPayCallback", paid ? "OnPaySuccess" : "OnPayFailed", id.ToString());
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    // milliseconds since 1970-01-01 UTC, as Java's clock gives them
    public long getFakeServerTime()
    {
        return System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    // seconds since the app started
    public float getRunTime()
    {
        return Time.realtimeSinceStartup;
    }

    public void ShowFullScreen(string id) { }
    public void ShowVideoRewardDlg(int num) { }
    public void CloseBanner() { }
    public void ShowVideoIcon() { }
    public void ShowVideoIcon2() { }
    public void ShowVideoIcon3() { }
    public void ShowVideoIcon4() { }
    public void HiddenVideoIcon() { }
}
