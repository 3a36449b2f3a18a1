/*
 * A persistent singleton MonoBehaviour that exposes static hooks for ads, analytics events, local
 * notifications, server time and boolean values stored in PlayerPrefs. Ad, timing and banner work
 * is passed on to Adunion4Unity and AdVedioCallBack. When the app quits, it builds a schedule of
 * local notifications from three pools of hint texts: one for the next evening slot, then eight
 * more on later days. Each hint is drawn without repeats within its pool. Start cancels every
 * pending notification. The video-ad methods show an ad for a placement string and then register
 * the caller's success delegate with AdVedioCallBack.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// This class is for unity calling android api.
/// The notification send time and notification hints is set in this class.
/// </summary>
public class AndroidUnityInteract : MonoBehaviour
{
    #region Const and enum value
    /// <summary>
    /// This matches the nine notification IDs, 0 through 8, that SetNotification uses.
    /// </summary>
    private const int Notification_Max_Number=9;

    #endregion

    #region Member Variables
    public static float FAKE_LOADING_TIME=5;
    public static bool isWaittingLaunch=true;
    public static bool isDebugMode = false;

    /// <summary>
    /// BillingManager.ShouldUpdateInteractAcitivity fills jc and currentActivity. BillingManager
    /// checks currentActivity for null before calling into it.
    /// </summary>
    public static AndroidJavaClass jc;
    public static AndroidJavaObject currentActivity;
    /// <summary>
    /// The value -1 stays until ResetFullScreenTime runs. Until then,
    /// GetShowFullScreenLastTimeDuration returns the realtime plus 1.
    /// </summary>
    private static float lastShowFullScreenTime=-1;
    private static float FullscreenTimeBetween = 18;

    public static string NotificationTitle="Cowboy";
    /// <summary>
    /// The first notification draws with Random.Range(0,4), which excludes 4. That covers these
    /// four entries only, and any added entry is never picked unless that bound changes.
    /// </summary>
    public static string[] NotificationHints1_1 = new string[]
       {
           "Howdy, cowboy, why not take a ride and fire some bullets!",
           "Hey, it's getting dark, time for some wild hunting!",
           "Put down the work and take a rest in the west world!",
           "Hold your horses, cowboy, literally, your horse wants some gallop!",
       };
    /// <summary>
    /// Three distinct entries are drawn from this pool, so it needs at least three.
    /// </summary>
    public static string[] NotificationHints2_4 = new string[]
       {
           "Hey, there some new treasures hidden in the chest, go check it out!",
           "The treasures in the chest haver efreshed, find them keep them!",            
           "New day, new treasures, they are waiting for you!",
           "You know who is lonely? Your daily bonus, why leave him there?",
           "Come and claim your daily bonus, you know you want it!",

           "Howdy, cowboy, why not take a ride and fire some bullets!",
           "Hey, it's getting dark, time for some wild hunting!",          
           "Remember, when ya pull a gun, kill a man.",    
        
       };
    /// <summary>
    /// Five distinct entries are drawn from this pool. With fewer than five, the list of remaining
    /// indices runs empty and indexing it throws.
    /// </summary>
    public static string[] NotificationHints5_9 = new string[]
       {
           "The truth of the world is still need to be uncover, you ain'tgonna give up, are you?",           
           "We started together. We'll end it together. --The Wild Bunch",  
           "Hey cowboy, not sure what you've been up to, but you've got a west world to save!",
           
           "Guess we all get bored of this reallife sometimes, why not find some place to rest!",
           "It's been a quite long time, you haven't forgot your quest, have you?",

           "When ya pull a gun, kill a man. -- My Darling Clementine",     
           "And there aren't any more guns in the valley. –Shane",     
       };
    #endregion

    
    private static AndroidUnityInteract instance;   
    /// <summary>
    /// Awake calls this before the duplicate check, so a duplicate instance also closes the banner
    /// before it destroys itself.
    /// </summary>
    private void Init() {        
        Adunion4Unity.Instance.CloseBanner();
    }


	private void Awake()
	{
		Init();

		// A second copy destroys its own GameObject and keeps the first instance alive across
		// scene loads.
		if (instance != null)
		{
            UnityEngine.GameObject.Destroy(gameObject);
            return;
		}
        instance = this;

        UnityEngine.GameObject.DontDestroyOnLoad(this);
	}

	private void OnDestroy()
	{
        // The static is cleared only when the live instance is destroyed. A destroyed duplicate
        // does not clear it.
        if (this == instance)
        {
            instance = null;
        }
	}


    public static float GetCurrentRunTime() { return Adunion4Unity.Instance.getRunTime();}

    #region fake loading
    //const field:关闭或开启假loading
    public static void disableFakeLoading() {
    }

    public static bool isFakeLoadingShowing() {
        return false;  
    }

    public static void disableFeatureScreen() {
    }
    #endregion

    #region full screen
    //关闭，打开和退出全屏广告
    public static void showFullScreenSmall()
    {
    }
    public static void hideFullScreenSmall()
    {
    }
    public static void showFullScreenSmallExit() {
        AdVedioCallBack.Instance.ShowDelayFullScreen("13");
    }
    #endregion


    #region server time
    public static long GetServeTime() {
        return Adunion4Unity.Instance.getFakeServerTime();
    }
    public static void ResetServeTime() { 
    }

    /// <summary>
    /// Example: if ResetFullScreenTime ran at 100 s and the time is now 118 s, this returns 18.
    /// </summary>
    public static float GetShowFullScreenLastTimeDuration() {
        return Time.realtimeSinceStartup - lastShowFullScreenTime;
    }

    public static bool CanShowFullScreen() {        
        return true;
    }
    public static void ResetFullScreenTime() {
        lastShowFullScreenTime = Time.realtimeSinceStartup;
    }
    #endregion

    #region feature screen call
    //全屏广告是否显示
    public static bool isFullScreenSmallShowing() {
        return false;
    }
    public static bool isFullScreenSmallReady() {
        return true;
    }

    /// <summary>
    /// This is the position argument for showFeatureView.
    /// </summary>
    public enum FeatureViewPosType { 
        MIDDLE,
        LEFT,
        RIGHT,
        MIDDLE_LONG,
        Bottom_Left_Long,
        Bottom_Left_Short,
    }
    public static void showFeatureView(FeatureViewPosType type) {
    }
    public static void hideFeatureView()
    {
    }




    public static void showMoreGames() {
    }

    public static void Rating() {
    }


    public static void BuyPlayerSuccess()
    {
    }
    #endregion

    #region flurry

    public static void FlurryTouched(FlurryType flurryType, int para = 0)
    {
    }

    /// <summary>
    /// The event codes are grouped by hundreds: 0s are currency purchases, 100s shop purchases,
    /// 200s mini-games, 300s quests, 400s expansions, 500s achievements, 600s LTO offers, 700s
    /// miscellaneous and 800s tutorial steps. FlurryTouched passes them with an optional int;
    /// BillingManager sends the amount it added.
    /// </summary>
    public enum FlurryType
    {
        gold_buy = 0,                   //购买金币 参数为金币数量
        diamond_buy = 1,                //购买钻石 参数为钻石数量

        clothes_buy = 100,              //购买衣服
        gun_buy = 101,                  //购买枪
        gun_upgrade = 102,              //升级枪
        knife_buy = 103,                //购买匕首
        horse_buy = 104,                //购买坐骑
        ammo_buy = 105,                 //购买弹药
        blood_buy = 106,                 //雇佣小忙手
        chest_buy = 107,                 //购买宝箱
        chest_refresh = 108,                 //刷新宝箱

        shoot_game_play = 200,          //进入打靶游戏
        shoot_game_result = 201,        //打靶结算                 参数表示击中数量
        ride_gamea_play = 202,          //进入骑术游戏A
        ride_gamea_result = 203,        //骑术游戏结算A            参数表示得分
        ride_gameb_play = 204,          //进入骑术游戏B
        ride_gameb_result = 205,        //骑术游戏结算B            参数表示得分
        ride_gamec_play = 206,          //进入骑术游戏C
        ride_gamec_result = 207,        //骑术游戏结算C            参数表示得分
        draw_gamea_play = 208,          //进入拔枪游戏A
        draw_gamea_result = 209,        //拔枪游戏结算A            参数表示用时，ms
        draw_gameb_play = 210,          //进入拔枪游戏B
        draw_gameb_result = 211,        //拔枪游戏结算B            参数表示用时，ms
        draw_gamec_play = 212,          //进入拔枪游戏C
        draw_gamec_result = 213,        //拔枪游戏结算C            参数表示得分

        dart_game_play = 214,                      //进入飞镖游戏
        dart_game_result = 215,                    //通关飞镖游戏

        blackjack_game_play = 216,                 //进入21点游戏
        blackjack_game_win = 217,                  //21点结算
        blackjack_game_insurance = 218,            //21点购买保险
        blackjack_game_lose = 219,                 //21点失败
        blackjack_game_push = 220,                 //21点持平

        main_quest_accp = 300,          //主任务 接受任务
        main_quest_win = 301,           //主任务 胜利
        main_quest_lose = 302,          //主任务 失败
        main_quest_retry = 303,         //主任务 重新挑战
        main_quest_giveup = 304,        //主任务 放弃任务 参数表示任务 ID
        main_quest_replay = 305,        //主任务 重新开始 参数表示任务 ID
        side_quest_accp = 306,                     //支线 接受任务
        side_quest_win = 307,                      //支线 胜利
        side_quest_lose = 308,                     //支线 失败
        side_quest_retry = 309,                    //支线 重新挑战
        side_quest_giveup = 310,                   //支线 放弃任务
        side_quest_replay = 311,                   //支线 重新开始
        main_quest_start = 312,         //主任务 完成界面
        side_quest_start = 313,                    //支线 完成界面

        blood_expand = 400,                                 //buy and equip redblood
        bigblood_expand = 401,
        pistol_expand = 402,                                //GunExpand
        shotgun_expand = 403,                                 //GunExpand
        rifle_expand = 404,                                 //GunExpand
        collectable = 405,

        achieve_complete = 500,         //完成一个成就
        achieve_claim=501,              //领取一个成就奖励

        LTO_show = 600,                 //展示一次LTO
        LTO_buy = 601,                  //点击购买一次LTO
        LTO_success = 602,              //成功购买一次LTO

        More_Game_click = 700,                             //点击more game按钮
        daily_bonus = 701,                                 //领取一次daily奖励
        Ads_show = 702,                                    //成功展示一次视频广告。
        
        guide_1_enter_game = 800,               //进入游戏
        guide_2_press_start = 801,              //点击开始游戏
        guide_3_enter_scene = 802,              //进入游戏场景
        guide_4_move_to_target = 803,           //移动到子弹旁
        guide_5_first_shoot = 804,              //点击射击
        guide_6_click_store = 805,              //点击打开商店
        guide_7_click_weapon = 806,             //点击枪
        guide_8_buy_shotgun = 807,              //点击 purchase
        guide_9_equip_shotgun = 808,            //点击 装备
        guide_10_click_back = 809,              //点击返回
        guide_11_kill_enemy = 810,              //杀死敌人
        guide_12_get_drop = 811,                //获得收藏品、
        guide_13_click_map = 812,               //点击地图
        guide_14_click_use_blood = 813,         //点击 use red blood
        guide_15_click_back = 814,              //use red blood返回
        guide_16_click_horse = 815,             //点击马匹
        guide_17_move_to_village = 816,         //点击village
        guide_18_claim_daily_bonus = 817,       //点击daily bonus按钮

    }
    #endregion

    #region others
    /// <summary>
    /// PlayerPrefs has no bool type, so the value is stored as the int 1 or 0.
    /// </summary>
    public static void SetBool(string key, bool value)
    {
        if(value)
            PlayerPrefs.SetInt(key, 1);
        else
            PlayerPrefs.SetInt(key, 0);
    }

    public static bool GetBool(string key, bool value)
    {
        // -1 marks a missing key and returns the caller's default. Any stored value other than 1
        // reads as false, for example 2.
        int temp = PlayerPrefs.GetInt(key, -1);
        if (temp == -1) return value;
        return temp == 1;
    }
    #endregion

    #region  notification
    private void SetNotification()
    {
        // With notifications turned off, pending ones are cancelled and nothing new is scheduled.
        if (!GameDataSave.IsNotificationOn)
        {
            cancelAllNotification();
            return;
        }
        DateTime date = DateTime.Now;
        DateTime timeTmp = DateTime.Now;
        long time;
        System.TimeSpan timeSpan;
        // From 20:00 onward the first slot moves to tomorrow. Example: quitting Monday at 21:10
        // schedules Tuesday at 19:mm, about 22 hours ahead.
        if (date.Hour > 19)
        {
            timeTmp = timeTmp.AddDays(1);
            // Random.Range(1, 59) on ints excludes 59, so the minute is 1 to 58.
            timeTmp = new DateTime(timeTmp.Year, timeTmp.Month, timeTmp.Day, 19, UnityEngine.Random.Range(1, 59), 0);
            timeSpan = timeTmp - date;
            // The delay passed to setNotification is in whole seconds from the moment of quitting.
            time = (long)timeSpan.TotalSeconds;

        }
        else 
        {            
            timeTmp = new DateTime(timeTmp.Year, timeTmp.Month, timeTmp.Day, 19, UnityEngine.Random.Range(1, 59), 0);
            timeSpan = timeTmp - date;
            time = (long)timeSpan.TotalSeconds;
        }        
        setNotification(0, time, NotificationHints1_1[UnityEngine.Random.Range(0,4)]);
        List<int>tmpIndex=new List<int>();
        for (int i = 0; i < NotificationHints2_4.Length; i++)
        {
            tmpIndex.Add(i);
        }
        // timeTmp carries forward from the first slot. IDs 1 to 3 therefore land 1, 2 and 3 days
        // after the first notification's day.
        for (int i = 0; i < 3; i++)
        {
            timeTmp = timeTmp.AddDays(1);
            timeTmp = new DateTime(timeTmp.Year, timeTmp.Month, timeTmp.Day, 19, UnityEngine.Random.Range(1, 59), 0);
            timeSpan = timeTmp - date;
            time = (long)timeSpan.TotalSeconds;
            int index = UnityEngine.Random.Range(0,tmpIndex.Count );
            setNotification(i + 1, time, NotificationHints2_4[tmpIndex[index]]);
            // Removing the drawn index keeps the texts in this pool from repeating.
            tmpIndex.RemoveAt(index);
        }
        tmpIndex.Clear();
        int[] passDays=new int[]{3,7,14,21,28};
        for (int i = 0; i < NotificationHints5_9.Length; i++)
        {
            tmpIndex.Add(i);
        }
        for (int i = 0; i < 5; i++)
        {
            // The offsets add up because timeTmp keeps growing. Counted from the first
            // notification's day, IDs 4 to 8 land on days 6, 13, 27, 48 and 76.
            timeTmp = timeTmp.AddDays(passDays[i]);
            timeTmp = new DateTime(timeTmp.Year, timeTmp.Month, timeTmp.Day, 19, UnityEngine.Random.Range(1, 59), 0);
            timeSpan = timeTmp - date;
            time = (long)timeSpan.TotalSeconds;
            int index = UnityEngine.Random.Range(0, tmpIndex.Count);
            setNotification(i + 4, time, NotificationHints5_9[tmpIndex[index]]);
            tmpIndex.RemoveAt(index);
        }
    }    

    void OnApplicationQuit()
    {
        // Notifications are scheduled only when the app quits. Start cancels them again on the
        // next launch.
        SetNotification();
    }

    private void Start()
    {
        cancelAllNotification();
    }

    public static void setNotification(int ID, long delay, string message)
    {
    }

    public static void cancelNotification(int id)
    {
    }

    public static void cancelAllNotification()
    {
    }
    #endregion


    #region video ads
    public static bool IsUnityAdsReady()
    {
        return true;
    }

    /// <summary>
    /// Shows the video ad for placement "137", then hands the success delegate to AdVedioCallBack.
    /// The two methods below do the same with their own placement strings.
    /// </summary>
    public static void ShowUnityAds(BillingManager.PlayUnityAdsSuccess SuccessBackCall)
    {
        Adunion4Unity.Instance.ShowVideoAd("137");
        AdVedioCallBack.Instance.SetCallback(SuccessBackCall);
    }

    public static void ShowRecoverAds(BillingManager.PlayUnityAdsSuccess SuccessBackCall)
    {
        Adunion4Unity.Instance.ShowVideoAd("136");
        AdVedioCallBack.Instance.SetCallback(SuccessBackCall);
    }

    public static void ShowShopAds(BillingManager.PlayUnityAdsSuccess SuccessBackCall)
    {
        Adunion4Unity.Instance.ShowVideoAd("138");
        AdVedioCallBack.Instance.SetCallback(SuccessBackCall);
    }
    #endregion
}
