/*
 * A lazily created singleton, kept across scene loads, holds at most one pending video reward,
 * either parameterless or taking the video ID; setting one kind drops the other. A delayed
 * full-screen ad is one pending ID with a real-time deadline that Update checks each frame. The
 * vial rewards add one vial to the saved count, then refresh the HUD and the shop when one exists.
 */
using System;
using UnityEngine;

/// <summary>
/// 视频广告回调: the ad SDK (Adunion4Unity) reports a video watched to the end with a message to this object,
/// which runs the reward set with SetCallback. Also shows the screens' delayed full-screen ads.
/// </summary>
public class AdVedioCallBack : MonoBehaviour
{
    private static AdVedioCallBack instance;
    public static AdVedioCallBack Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("AdVedioCallBack");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<AdVedioCallBack>();
            }
            return instance;
        }
    }

    private const float FullScreenDelay = 1f;

    private BillingManager.PlayUnityAdsSuccess successCallback = null;
    private Action<int> videoCallback = null;
    private string delayFullScreenID = null;
    private float delayFullScreenTime = 0;

    void Update()
    {
        // Real time is used so the delay also runs while timeScale is 0; ShowDelayFullScreen at
        // 10.0 s shows the ad on the first frame at or after 11.0 s.
        if (delayFullScreenID != null && Time.realtimeSinceStartup >= delayFullScreenTime)
        {
            if (AndroidUnityInteract.CanShowFullScreen())
            {
                Adunion4Unity.Instance.ShowFullScreen(delayFullScreenID);
                AndroidUnityInteract.ResetFullScreenTime();
            }
            // The request is dropped even when CanShowFullScreen refuses, so a refused ad is not
            // tried again later.
            delayFullScreenID = null;
        }
    }

    public void SetCallback(BillingManager.PlayUnityAdsSuccess callback)
    {
        successCallback = callback;
        videoCallback = null;
    }

    public void SetCallback(Action<int> callback)
    {
        videoCallback = callback;
        successCallback = null;
    }

    /// <summary>
    /// Adunion4Unity: the video was watched to the end
    /// </summary>
    public void OnVideoFinished(string videoID)
    {
        // Copying and clearing before the calls means a reward that sets a new callback keeps it,
        // and a repeated finish message finds nothing to pay.
        BillingManager.PlayUnityAdsSuccess success = successCallback;
        Action<int> video = videoCallback;
        successCallback = null;
        videoCallback = null;
        AndroidUnityInteract.ResetFullScreenTime();
        if (success != null)
        {
            success();
        }
        if (video != null)
        {
            // videoID must be a decimal integer; int.Parse throws otherwise, and by then both
            // callbacks are already cleared.
            video(int.Parse(videoID));
        }
    }

    public void ShowDelayFullScreen(string id)
    {
        // A second call before the ad is due replaces the ID and restarts the one-second wait.
        delayFullScreenID = id;
        delayFullScreenTime = Time.realtimeSinceStartup + FullScreenDelay;
    }

    public void CancelPauseAd()
    {
        delayFullScreenID = null;
    }

    public void SetVideoBtnText()
    {
        if (MonoInstance<UI_Shop>.instance != null)
        {
            UITool.setText(MonoInstance<UI_Shop>.instance.uiUnityAdsGet.buttonOk, "领取");
        }
    }

    #region blood vials
    public void VideoCallBackBlood(int id)
    {
        GameDataSave.SaveMinBloodCurNum(GameDataSave.MinBloodCurNum + 1);
        UpdateBloodUI(0);
    }

    public void VideoCallBackBigBlood(int id)
    {
        GameDataSave.SaveMaxBloodCurNum(GameDataSave.MaxBloodCurNum + 1);
        UpdateBloodUI(1);
    }

    // watched in the fighting HUD: the vial is used at once
    public void VideoCallBackBloodMain()
    {
        VideoCallBackBlood(0);
        UI_PlayingUI_BloodAdd.instance.AddBlood();
    }

    public void VideoCallBackBloodBigMain()
    {
        VideoCallBackBigBlood(1);
        UI_PlayingUI_BloodAdd.instance.AddBloodBig();
    }

    // bloodID: 0 small vial, 1 big vial (the shop's supply item)
    private void UpdateBloodUI(int bloodID)
    {
        UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
        UI_Manage.GetInstance().uiPlayingUICreator.CheckBloodHints();
        if (MonoInstance<UI_Shop>.instance != null)
        {
            MonoInstance<UI_Shop>.instance.uiSupply.UpdateState(SupplyType.Blood, bloodID);
        }
    }
    #endregion
}
