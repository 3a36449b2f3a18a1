/*
 * Keeps the game's saved settings, progress, currency, ammo, tutorial flags and daily-reward
 * counters as public static fields, each paired with a static key string. AwakeLoad fills every
 * field through the base class's typed read helpers, and other code then reads the fields directly
 * or through the small Read wrappers. SaveDatas writes the same fields back through their Save
 * methods, asks each item loader to save its own data, and finally calls RefreshData. Per-item
 * data (guns, knives, clothes, horses, missions, offers, collectables) is stored as strings under
 * keys built from a prefix plus the item ID, and callers pass those strings by ref. Until
 * AwakeLoad runs, every field holds its initializer value, so reads done earlier see defaults
 * rather than saved data.
 */
using UnityEngine;

/// <summary>
/// All storage goes through the unqualified helpers ReadInt, SaveInt, ReadBool, SaveBool,
/// ReadVector3, SaveVector3, ReadString, SaveString and RefreshData, which this class inherits from
/// GameDataSaveBase. Every member is static, so the whole game shares one copy of this state.
/// </summary>
public class GameDataSave : GameDataSaveBase {

    #region  ------Init Values-----
    /// <summary>
    /// Each *_Name string is the storage key for the field below it, and it is passed by ref into
    /// the base helpers. Changing a key's text means later reads look under a new key, so values
    /// stored under the old text are no longer found. The keys must stay unique, because two fields
    /// that shared a key would overwrite each other on save.
    /// </summary>
    static string AssetBundleSceneVersion_Name = "AssetBundleSceneVersion_Name";
    /// <summary>
    /// Holds the value most recently loaded or saved. AwakeLoad reads it first, so everything
    /// loaded after it can compare against it.
    /// </summary>
    public static int AssetBundleSceneVersion = 1;


    static string FirstInstallGame_Name = "FirstInstallGame_Name";
    /// <summary>
    /// Starts as true. SaveFirstInstallGame does not assign this field, so code that changes the
    /// flag must set the field itself if later in-memory reads are to see the new value.
    /// </summary>
    public static bool FirstInstallGame = true;


	static string LastDieDay_Name = "LastDieDay_Name";
	/// <summary>
	/// Starts at -1 rather than 0. It is only changed through SaveLastDieDay, which updates the
	/// field and storage together.
	/// </summary>
	public static int LastDieDay = -1;


    static string ClickedMoregames_Name = "ClickedMoregames_Name";
    public static bool ClickedMoregames = false;

    static string ShowedRate_Name = "ShowedRate_Name";
    public static bool ShowedRate = false;


    static string IsMusicOn_Name = "IsMusicOn_Name";
    public static bool IsMusicOn = true;


    static string IsSFXOn_Name = "IsSFXOn_Name";
    public static bool IsSFXOn = true;

    static string IsNotificationOn_Name = "IsNotificationOn_Name";
    public static bool IsNotificationOn = true;

    static string ShouldRevival_Name = "ShouldRevival_Name";
    /// <summary>
    /// Like the other bool flags, this has a Save method that writes storage only. The field keeps
    /// its loaded value until code assigns it directly.
    /// </summary>
    public static bool ShouldRevival = false;


    static string MissionMainID_Name = "MissionMainID_Name";
    public static int MissionMainID = 0;


    static string ReceiveCurrentMissionMain_Name = "ReceiveCurrentMissionMain_Name";
    /// <summary>
    /// The field name differs from its key text (ReceiveCurrentMissionMain_Name), so do not assume
    /// one can be derived from the other when searching or renaming.
    /// </summary>
    public static bool ReceivedCurMissionMain = false;

    static string MissionTypeCurrentIndex_Name = "MissionTypeCurrentIndex_Name";
    public static int MissionTypeCurrentIndex = 0;



    static string MissionBranchID_Name = "MissionBranchID_Name";
    public static int MissionBranchID = 0;


    static string ReceiveCurMissionBranch_Name = "ReceiveCurMissionBranch_Name";
    public static bool ReceivedCurMissionBranch = false;


    static string HasSavedSpecialMissionData_Name = "HasSavedSpecialMissionData_Name";
    /// <summary>
    /// Tells readers whether SpecialMissionData_Name holds anything. That payload has no static
    /// field here and lives only in the string that callers pass by ref.
    /// </summary>
    public static bool HasSavedSpecialMissionData = false;

    
    /// <summary>
    /// The next three keys have no backing field. Their string payloads belong to the caller and
    /// move through the Read/Save methods that take a ref string.
    /// </summary>
    static string SpecialMissionData_Name = "SpecialMissionData_Name";

    
    static string DailyMissionData_Name = "DailyMissionData_Name";


    static string BoxRealtimeData_Name = "BoxRealtimeData_Name";


    static string Gold_Name = "Gold_Name";
    public static int Gold = 0;


    static string Gem_Name = "Gem_Name";
    public static int Gem = 0;


    static string PistolBullet_Name = "PistolBullet_Name";
    public static int PistolBullet = 0;


    static string PistolBulletMax_Name = "PistolBulletMax_Name";
    public static int PistolBulletMax = 0;


    static string RilfeBullet_Name = "RilfeBullet_Name";
    public static int RilfeBullet = 0;


    static string RilfeBulletMax_Name = "RilfeBulletMax_Name";
    public static int RilfeBulletMax = 0;


    static string ShotgunBullet_Name = "ShotgunBullet_Name";
    public static int ShotgunBullet = 0;

    static string ShotgunBulletMax_Name = "ShotgunBulletMax_Name";
    public static int ShotgunBulletMax = 0;


    /// <summary>
    /// The RealTimeData keys that follow are prefixes. The per-item methods append the item ID to
    /// them, so each item gets its own entry; the MyPlayer and Achievement keys are used without an
    /// ID.
    /// </summary>
    static string GunRealTimeData_Name = "GunRealTimeData_Name";


    static string KnifeRealTimeData_Name = "KnifeRealTimeData_Name";


    static string ClothesRealTimeData_Name = "ClothesRealTimeData_Name";

    
    static string HorseRealTimeData_Name = "HorseRealTimeData_Name";

    
    static string MyPlayerRealTimeData_Name = "MyPlayerRealTimeData_Name";

    
    static string MissionMainRealTimeData_Name = "MissionMainRealTimeData_Name";


    static string MissionBranchRealTimeData_Name = "MissionBranchRealTimeData_Name";

    
    static string LimitedOfferRealTimeData_Name = "LimitedOfferRealTimeData_Name";

    
    static string PlayerHasBurn_Name = "PlayerHasBurn_Name";
    public static bool PlayerHasBurn = false;


    static string CurrentSceneID_Name = "CurrentSceneID_Name";
    public static int CurrentSceneID = -1;



    static string CurrentPlayerPosition_Name = "CurrentPlayerPosition_Name";
    /// <summary>
    /// Stored through ReadVector3/SaveVector3 rather than as separate numbers. Both this and the
    /// rotation default to Vector3.zero until AwakeLoad runs.
    /// </summary>
    public static Vector3 CurrentPlayerPosition = Vector3.zero;


    static string CurrentPlayerRotation_Name = "CurrentPlayerRotation_Name";
    public static Vector3 CurrentPlayerRotation = Vector3.zero;


    static string PlayerIsOnHorse_Name = "PlayerIsOnHorse_Name";
    public static bool PlayerIsOnHorse = false;


    static string MinBloodCurNum_Name = "MinBloodCurNum_Name";
    /// <summary>
    /// The four blood counters pair a current count with a cap. The caps start at 5 and the counts
    /// start at 0, and nothing in this class keeps a count at or below its cap.
    /// </summary>
    public static int MinBloodCurNum = 0;


    static string MinBloodMaxNum_Name = "MinBloodMaxNum_Name";
    public static int MinBloodMaxNum = 5;

    static string MaxBloodCurNum_Name = "MaxBloodCurNum_Name";
    public static int MaxBloodCurNum = 0;

    static string MaxBloodMaxNum_Name = "MaxBloodMaxNum_Name";
    public static int MaxBloodMaxNum = 5;


    static string AniSkinDeer_Name = "AniSkinDeer_Name";
    public static int AniSkinDeer = 0;

    static string AniSkinWolf_Name = "AniSkinWolf_Name";
    public static int AniSkinWolf = 0;

    static string AniSkinFox_Name = "AniSkinFox_Name";
    public static int AniSkinFox = 0;

    static string AniSkinBeer_Name = "AniSkinBeer_Name";
    public static int AniSkinBeer = 0;

    static string AniSkinCheetah_Name = "AniSkinCheetah_Name";
    public static int AniSkinCheetah = 0;


    static string GunPart1_Name = "GunPart1_Name";
    /// <summary>
    /// GunPart1 starts at 10 while the other three parts start at 0, so a fresh save already holds
    /// ten of the first part.
    /// </summary>
    public static int GunPart1 = 10;

    static string GunPart2_Name = "GunPart2_Name";
    public static int GunPart2 = 0;

    static string GunPart3_Name = "GunPart3_Name";
    public static int GunPart3 = 0;

    static string GunPart4_Name = "GunPart4_Name";
    public static int GunPart4 = 0;

    static string CollectableBottle_Name = "CollectableBottle_Name";
    public static int CollectableBottle = 0;

    static string CollectableRealTimeData_Name = "CollectableRealTimeData_Name";

    #region MissionSaveRealTime
    static string MissionSaveBlood_Name = "MissionSaveBlood_Name";
    /// <summary>
    /// The MissionSave* values are separate copies of blood and ammo under their own keys. Writing
    /// them does not touch PistolBullet, RilfeBullet or ShotgunBullet, and those do not touch
    /// these.
    /// </summary>
    public static int MissionSaveBlood = 0;

    static string MissionSavePistolBullet_Name = "MissionSavePistolBullet_Name";
    public static int MissionSavePistolBullet = 0;

    static string MissionSaveRilfeBullet_Name = "MissionSaveRilfeBullet_Name";
    public static int MissionSaveRilfeBullet = 0;

    static string MissionSaveShotgunBullet_Name = "MissionSaveShotgunBullet_Name";
    public static int MissionSaveShotgunBullet = 0;
    #endregion

    static string ReplayMissionID_Name = "ReplayMissionID_Name";
    public static int ReplayMissionID = 0;

    static string ShouldReplayMission_Name = "ShouldReplayMission_Name";
    public static bool ShouldReplayMission = false;

    static string IsReplayMissionMain_Name = "IsReplayMissionMain_Name";
    /// <summary>
    /// Starts true, unlike the other replay flags, which start false.
    /// </summary>
    public static bool IsReplayMissionMain = true;

    #region TUTORIAL
    static string HasPlayedTutorial_Name = "HasPlayedTutorial_Name";
    public static bool HasPlayedTutorial = false;

	static string TutorialHasRideHorse_Name = "TutorialHasRideHorse_Name";
	public static bool TutorialHasRideHorse = false;

	static string TutorialStoreFinshed_Name = "TutorialStoreFinshed_Name";
	public static bool TutorialStoreFinshed = false;

	static string TutorialMapFinshed_Name = "TutorialMapFinshed_Name";
	public static bool TutorialMapFinshed = false;

    static string HasPlayedQuickDrawTutorial_Name = "HasPlayedQuickDrawTutorial_Name";
    public static bool HasPlayedQuickDrawTutorial = false;

    static string HasPlayedDartTutorial_Name = "HasPlayedDartTutorial_Name";
    public static bool HasPlayedDartTutorial = false;


    static string Has21Cheat_Name = "Has21Cheat_Name";
    public static bool Has21Cheat = false;


    static string Has21InsuranceHints_Name = "Has21InsuranceHints_Name";
    public static bool Has21InsuranceHints = false;


    static string HasPlayedSevenDailyTutorial_Name = "HasPlayedSevenDailyTutorial_Name";
    public static bool HasPlayedSevenDailyTutorial = false;

    static string HasPlayedUpgradWeapon_Name = "HasPlayedUpgradWeapon_Name";
    public static bool HasPlayedUpgradWeapon = false;

    
    static string HasClickedSpecialOffer_Name = "HasClickedSpecialOffer_Name";
    public static bool HasClickedSpecialOffer = false;

    
    static string HasPlayedBuyWeapon_Name = "HasPlayedBuyWeapon_Name";
    public static bool HasPlayedBuyWeapon = false;

    
    static string HasPlayedCloseGiveUp_Name = "HasPlayedCloseGiveUp_Name";
    public static bool HasPlayedCloseGiveUp = false;


    static string HasShownBuyBulletTutorial_Name = "HasShownBuyBulletTutorial_Name";
    public static bool HasShownBuyBulletTutorial = false;

    #endregion

    static string AchievementData_Name = "AchievementData_Name";

    static string HasShowWarningBadPhone_Name = "HasShowWarningBadPhone_Name";
    public static bool HasShowWarningBadPhone = false;


    static string DailuBonusRewardDay_Name = "DailuBonusRewardDay_Name";
    /// <summary>
    /// The day and counter fields from here down are plain ints with no range checks. Any value
    /// passed to their Save methods, negative ones included, is stored unchanged.
    /// </summary>
    public static int DailuBonusRewardDay = -1;

    static string DailuBonusHasRewardDays_Name = "DailuBonusHasRewardDays_Name";
    public static int DailuBonusHasRewardDays = 0;

    static string LTO_ShowDay_Name = "LTO_ShowDay_Name";
    public static int LTO_ShowDay = -1;

    static string LTO_ShowDay_InStore_Name = "LTO_ShowDay_InStore_Name";
    public static int LTO_ShowDay_InStore = -1;


    static string HasPlayedMissionScale_Name = "HasPlayedMissionScale_Name";
    public static bool HasPlayedMissionScale = false;

    static string HasShowReplayTutorial_Name = "HasShowReplayTutorial_Name";
    public static bool HasShowReplayTutorial = false;

    static string HasShowSideQuestDes_Name = "HasShowSideQuestDes_Name";
    public static bool HasShowSideQuestDes = false;

    static string HasShowBoxHelp_Name = "HasShowBoxHelp_Name";
    public static bool HasShowBoxHelp = false;


    static string HasShow21Help_Name = "HasShow21Help_Name";
    public static bool HasShow21Help = false;


	//==================================
	//20140813 ad
	//==================================

	static string LastFreeRewardDay_Name = "LastFreeRewardDay_Name";
	public static int LastFreeRewardDay = -1;


	
	static string VipRewardDay_Name = "VipRewardDay_Name";
	public static int VipRewardDay = -1;


	
	static string FreeRewardTimes_Name = "FreeRewardTimes_Name";
	public static int FreeRewardTimes = 0;


	
	static string FreeRevivalDayTime_Name = "FreeRevivalDayTime_Name";
	public static int FreeRevivalDayTime = 0;


	
	static string FreeRevivalTimesToday_Name = "FreeRevivalTimesToday_Name";
	public static int FreeRevivalTimesToday = 0;

	
	static string LastShowVipDayTime_Name = "LastShowVipDayTime_Name";
	public static int LastShowVipDayTime = 0;


    #endregion

    #region  ------Public Methods-----

    /// <summary>
    /// Loads every scalar field from storage in one pass. Call it before any code reads these
    /// fields; otherwise callers get the initializer values. It loads no per-item string data,
    /// which the loaders fetch on their own through the ref-string Read methods.
    /// </summary>
    public static void AwakeLoad()
    {
        // Each Init call reads one key into its field by ref. None depends on another, so the
        // order only matters to code that watches the fields while loading.
        InitAssetBundleSceneVersion();
        InitFirstInstallGame();
        InitClickedMoregames();
        InitShowedRate();
        InitIsMusicOn();
        InitIsSFXOn();
        InitIsNotificationOn();
        InitMissionMainID();
        InitMissionBranchID();
        InitMissionTypeCurrentIndex();
        InitReceiveCurrentMissionMain();
        InitReceiveCurMissionBranch();
        InitHasSavedSpecialMissionData();
        InitGold();
        InitGem();
        InitAniSkinBeer();
        InitAniSkinCheetah();
        InitAniSkinDeer();
        InitAniSkinFox();
        InitAniSkinWolf();
        InitGunPart1();
        InitGunPart2();
        InitGunPart3();
        InitGunPart4();
        InitCollectableBottle();
        InitMinBloodCurNum();
        InitMinBloodMaxNum();
        InitMaxBloodCurNum();
        InitMaxBloodMaxNum();
        InitPistolBullet();
        InitPistolBulletMax();
        InitRilfeBullet();
        InitRilfeBulletMax();
        InitShotgunBullet();
        InitShotgunBulletMax();
        InitPlayerHasBurn();
        InitCurrentSceneID();
        InitCurrentPlayerPosition();
        InitCurrentPlayerRotation();
        InitPlayerIsOnHorse();
        InitMissionSaveBlood();
        InitMissionSavePistolBullet();
        InitMissionSaveRilfeBullet();
        InitMissionSaveShotgunBullet();
        InitReplayMissionID();
        InitIsReplayMissionMain();
        InitShouldReplayMission();
        InitHasPlayedTutorial();
        InitHasPlayedUpgradWeapon();
        InitHasClickedSpecialOffer();
        InitHasPlayedBuyWeapon();
        InitHasPlayedCloseGiveUp();
        InitTutorialHasRideHorse();
        InitTutorialStoreFinshed();
        InitTutorialMapFinshed();
        InitHasPlayedQuickDrawTutorial();
        InitHasPlayedDartTutorial();
        InitHasPlayedSevenDailyTutorial();
        InitHasShownBuyBulletTutorial();
        InitHas21Cheat();
        InitHas21InsuranceHints();
        InitHasShowWarningBadPhone();
        InitShouldRevival();
        InitHasShowBoxHelp();
        InitHasShow21Help();
        InitDailuBonusRewardDay();
        InitLTO_ShowDay();
        InitLTO_ShowDay_InStore();
        InitLastDieDay();
        //ad
        InitLastFreeRewardDay();
        InitVipRewardDay();
        InitFreeRewardTimes();
        InitFreeRevivalDayTime();
        InitLastShowVipDayTime();
        InitFreeRevivalTimesToday();



        InitDailuBonusHasRewardDays();
        InitHasPlayedMissionScale();
        InitHasShowReplayTutorial();
        InitHasShowSideQuestDes();
    }
 
    /// <summary>
    /// Writes every scalar field back under its key, then makes each item loader save its own data,
    /// then calls RefreshData. Because the int setters assign the field before writing, passing the
    /// field's own value is a no-op in memory; the bool setters only write storage.
    /// </summary>
    public static void SaveDatas()
    {
        // Passing each field into its own setter stores the in-memory value as it stands. Any
        // in-memory-only change, such as a negative AddGold or AddGem, becomes persistent here.
        SaveAssetBundleSceneVersion(AssetBundleSceneVersion);
        SaveFirstInstallGame(FirstInstallGame);
        SaveClickedMoregames(ClickedMoregames);
        SaveShowedRate(ShowedRate);
        SaveIsMusicOn(IsMusicOn);
        SaveIsSFXOn(IsSFXOn);
        SaveIsNotificationOn(IsNotificationOn);
        SaveShouldRevival(ShouldRevival);
        SaveHasShowBoxHelp(HasShowBoxHelp);
        SaveHasShow21Help(HasShow21Help);



        SaveMissionMainID(MissionMainID);
        SaveMissionBranchID(MissionBranchID);
        SaveMissionTypeCurrentIndex(MissionTypeCurrentIndex);
        SaveReceiveCurrentMissionMain(ReceivedCurMissionMain);
        SaveReceiveCurMissionBranch(ReceivedCurMissionBranch);
        SaveHasSavedSpecialMissionData(HasSavedSpecialMissionData);

        SaveGold(Gold);
        SaveGem(Gem);


        SaveAniSkinBeer(AniSkinBeer);
        SaveAniSkinCheetah(AniSkinCheetah);
        SaveAniSkinDeer(AniSkinDeer);
        SaveAniSkinFox(AniSkinFox);
        SaveAniSkinWolf(AniSkinWolf);

        
        SaveGunPart1(GunPart1);
        SaveGunPart2(GunPart2);
        SaveGunPart3(GunPart3);
        SaveGunPart4(GunPart4);
        SaveCollectableBottle(CollectableBottle);


        SaveMinBloodCurNum(MinBloodCurNum);
        SaveMinBloodMaxNum(MinBloodMaxNum);
        SaveMaxBloodCurNum(MaxBloodCurNum);
        SaveMaxBloodMaxNum(MaxBloodMaxNum);

        SavePistolBullet(PistolBullet);
        SavePistolBulletMax(PistolBulletMax);
        SaveRilfeBullet(RilfeBullet);
        SaveRilfeBulletMax(RilfeBulletMax);
        SaveShotgunBullet(ShotgunBullet);
        SaveShotgunBulletMax(ShotgunBulletMax);


        SavePlayerHasBurn(PlayerHasBurn);
        SaveCurrentSceneID(CurrentSceneID);
        SaveCurrentPlayerPosition(CurrentPlayerPosition);
        SaveCurrentPlayerRotation(CurrentPlayerRotation);
        SavePlayerIsOnHorse(PlayerIsOnHorse);

        SaveMissionSaveBlood(MissionSaveBlood);
        SaveMissionSavePistolBullet(MissionSavePistolBullet);
        SaveMissionSaveRilfeBullet(MissionSaveRilfeBullet);
        SaveMissionSaveShotgunBullet(MissionSaveShotgunBullet);

        SaveReplayMissionID(ReplayMissionID);
        SaveIsReplayMissionMain(IsReplayMissionMain);
        SaveShouldReplayMission(ShouldReplayMission);

        SaveHasPlayedTutorial(HasPlayedTutorial);
        SaveHasPlayedUpgradWeapon(HasPlayedUpgradWeapon);
        SaveHasClickedSpecialOffer(HasClickedSpecialOffer);
        SaveHasPlayedBuyWeapon(HasPlayedBuyWeapon);   
        SaveHasPlayedCloseGiveUp(HasPlayedCloseGiveUp);

		SaveTutorialHasRideHorse(TutorialHasRideHorse);
		SaveTutorialStoreFinshed(TutorialStoreFinshed);
		SaveTutorialMapFinshed(TutorialMapFinshed);
        SaveHasPlayedQuickDrawTutorial(HasPlayedQuickDrawTutorial);
        SaveHasPlayedDartTutorial(HasPlayedDartTutorial);
        SaveHasPlayedSevenDailyTutorial(HasPlayedSevenDailyTutorial);
        SaveHasShownBuyBulletTutorial(HasShownBuyBulletTutorial);
        SaveHas21Cheat(Has21Cheat);
        SaveHas21InsuranceHints(Has21InsuranceHints);

        SaveHasShowWarningBadPhone(HasShowWarningBadPhone);

        SaveDailuBonusRewardDay(DailuBonusRewardDay);
        SaveLTO_ShowDay(LTO_ShowDay);
        SaveLTO_ShowDay_InStore(LTO_ShowDay_InStore );

        SaveLastDieDay(LastDieDay);
        //ad
        SaveLastFreeRewardDay(LastFreeRewardDay);
        SaveVipRewardDay(VipRewardDay);
        SaveFreeRewardTimes(FreeRewardTimes);
        SaveFreeRevivalDayTime(FreeRevivalDayTime);
        SaveLastShowVipDayTime(LastShowVipDayTime);
        SaveFreeRevivalTimesToday(FreeRevivalTimesToday);


        SaveDailuBonusHasRewardDays(DailuBonusHasRewardDays);
        SaveHasPlayedMissionScale(HasPlayedMissionScale);
        SaveHasShowReplayTutorial(HasShowReplayTutorial);
        SaveHasShowSideQuestDes(HasShowSideQuestDes);

        // Each loader call below is preceded by a log line with its name. If one throws, the last
        // name logged shows which step stopped the save, and the loaders after it and RefreshData
        // do not run.
        Debug.Log("SaveDatas RealtTime data");


        Debug.Log("GunLoader");
        // The loaders run one after another in this fixed order. Any loader that depends on data
        // another has saved must stay after it.
        GunLoader.SaveGunRealTimeData();

        Debug.Log("KnifeLoader");
        KnifeLoader.SaveKnifeRealTimeData();

        Debug.Log("CollectableLoader");
        CollectableLoader.SaveCollectableRealTimeData();

        Debug.Log("ClothesLoader");
        ClothesLoader.SaveClothesRealTimeData();

        Debug.Log("LimitedOfferLoader");
        LimitedOfferLoader.SaveLimitedOfferRealTimeData();

        Debug.Log("HorseLoader");
        HorseLoader.SaveHorseRealTimeData();

        Debug.Log("MyPlayerLoader");
        MyPlayerLoader.SaveMyPlayerRealtimeData();

        Debug.Log("MissionBranchLoader");
        MissionBranchLoader.SaveMissionBranchRealTimeData();

        Debug.Log("MissionMainLoader");
        MissionMainLoader.SaveMissionMainRealTimeData();

        Debug.Log("DailyMissionLoader");
        DailyMissionLoader.SaveDailyMissionRealTimeData();

        Debug.Log("BoxLoader");
        BoxLoader.SaveBoxRealtimeData();

        Debug.Log("AchievementLoader");
        AchievementLoader.SaveAchievementRealTimeData();

        Debug.Log("RefreshData");
        // Runs after all scalar and loader writes, so whatever RefreshData does sees the complete
        // set of values just saved.
        RefreshData();

        Debug.Log("SaveDatas********8Finisheds*******");
    }

    #region  AssetBundleSceneVersion
    /// <summary>
    /// The Init pattern: ReadInt gets the key and the field by ref, so the read can overwrite the
    /// field in place. The field's initializer is the value it keeps until this runs.
    /// </summary>
    static void InitAssetBundleSceneVersion()
    {
        ReadInt(ref AssetBundleSceneVersion_Name, ref AssetBundleSceneVersion);
    }
    /// <summary>
    /// The int setter pattern: assign the static field first, then pass that field to SaveInt.
    /// Memory and storage then match right after the call.
    /// </summary>
    public static void SaveAssetBundleSceneVersion(int value)
    {
        AssetBundleSceneVersion = value;
        SaveInt(ref AssetBundleSceneVersion_Name, AssetBundleSceneVersion);
    }
    #endregion

    #region FirstInstallGame
    public static void InitFirstInstallGame()
    {
        ReadBool(ref FirstInstallGame_Name, ref FirstInstallGame);
    }
    /// <summary>
    /// Returns the in-memory field and does not read storage. Until AwakeLoad or
    /// InitFirstInstallGame runs, this returns the initializer value, true.
    /// </summary>
    public static bool ReadFirstInstallGame()
    {
        return FirstInstallGame;
    }
    /// <summary>
    /// The bool setter pattern: it writes storage only and leaves FirstInstallGame unchanged.
    /// Example: with the field true, SaveFirstInstallGame(false) stores false while
    /// ReadFirstInstallGame still returns true until the field is assigned or reloaded.
    /// </summary>
    public static void SaveFirstInstallGame(bool value)
    {
        SaveBool(ref FirstInstallGame_Name, value);
    }
    #endregion

	#region LastDieDay
	static void InitLastDieDay()
	{
		ReadInt(ref LastDieDay_Name, ref LastDieDay);
	}
	public static void SaveLastDieDay(int value)
	{
		LastDieDay = value;
		SaveInt(ref LastDieDay_Name, LastDieDay);
	}
	#endregion

    #region ClickedMoregames
    public static void InitClickedMoregames()
    {
        ReadBool(ref ClickedMoregames_Name, ref ClickedMoregames);
    }
    /// <summary>
    /// Like the other bool Read methods, this returns the cached field, which can differ from
    /// storage after a Save call that did not also assign the field.
    /// </summary>
    public static bool ReadClickedMoregames()
    {
        return ClickedMoregames;
    }
    public static void SaveClickedMoregames(bool value)
    {
        SaveBool(ref ClickedMoregames_Name, value);
    }
    #endregion

    #region ShowedRate
    public static void InitShowedRate()
    {
        ReadBool(ref ShowedRate_Name, ref ShowedRate);
    }
    public static bool ReadShowedRate()
    {
        return ShowedRate;
    }
    public static void SaveShowedRate(bool value)
    {
        SaveBool(ref ShowedRate_Name, value);
    }
    #endregion

    #region IsMusicOn
    public static void InitIsMusicOn()
    {
        ReadBool(ref IsMusicOn_Name, ref IsMusicOn);
    }
    /// <summary>
    /// Code that reads the cached music flag and code that reads storage can disagree, because
    /// SaveIsMusicOn does not set IsMusicOn.
    /// </summary>
    public static bool ReadIsMusicOn()
    {
        return IsMusicOn;
    }
    public static void SaveIsMusicOn(bool value)
    {
        SaveBool(ref IsMusicOn_Name, value);
    }
    #endregion

    #region IsSFXOn
    public static void InitIsSFXOn()
    {
        ReadBool(ref IsSFXOn_Name, ref IsSFXOn);
    }
    public static bool ReadIsSFXOn()
    {
        return IsSFXOn;
    }
    public static void SaveIsSFXOn(bool value)
    {
        SaveBool(ref IsSFXOn_Name, value);
    }
    #endregion

    #region IsNotificationOn
    public static void InitIsNotificationOn()
    {
        ReadBool(ref IsNotificationOn_Name, ref IsNotificationOn);
    }
    public static bool ReadIsNotificationOn()
    {
        return IsNotificationOn;
    }
    public static void SaveIsNotificationOn(bool value)
    {
        SaveBool(ref IsNotificationOn_Name, value);
    }
    #endregion

    #region ShouldRevival
    public static void InitShouldRevival()
    {
        ReadBool(ref ShouldRevival_Name, ref ShouldRevival);
    }
    /// <summary>
    /// Writes storage only, as the other bool setters do. SaveDatas then stores the field's current
    /// value, so a value written here with a different in-memory field is replaced by the field's
    /// value at the next SaveDatas.
    /// </summary>
    public static void SaveShouldRevival(bool value)
    {
        SaveBool(ref ShouldRevival_Name, value);
    }
    #endregion

    #region MissionMainID
    static void InitMissionMainID()
    {
        ReadInt(ref MissionMainID_Name, ref MissionMainID);
    }
    /// <summary>
    /// Returns the cached mission ID. SaveMissionMainID updates this field before writing, so the
    /// two agree right after a save.
    /// </summary>
    public static int ReadMissionMainID()
    {
        return MissionMainID;
    }
    public static void SaveMissionMainID(int value)
    {
        MissionMainID = value;
        SaveInt(ref MissionMainID_Name, MissionMainID);
    }

    /// <summary>
    /// The key and field names differ here: the key text is ReceiveCurrentMissionMain_Name while
    /// the field is ReceivedCurMissionMain.
    /// </summary>
    public static void InitReceiveCurrentMissionMain()
    {
        ReadBool(ref ReceiveCurrentMissionMain_Name, ref ReceivedCurMissionMain);
    }

    /// <summary>
    /// Writes storage only. ReceivedCurMissionMain keeps its old value until it is assigned
    /// directly or reloaded.
    /// </summary>
    public static void SaveReceiveCurrentMissionMain(bool value)
    {
        SaveBool(ref ReceiveCurrentMissionMain_Name, value);
    }
    #endregion

    #region MissionTypeCurrentIndex
    static void InitMissionTypeCurrentIndex()
    {
        ReadInt(ref MissionTypeCurrentIndex_Name, ref MissionTypeCurrentIndex);
    }
    /// <summary>
    /// Same assign-then-write pattern as the other int setters, so MissionTypeCurrentIndex changes
    /// at once in memory.
    /// </summary>
    public static void SaveMissionTypeCurrentIndex(int value)
    {
        MissionTypeCurrentIndex = value;
        SaveInt(ref MissionTypeCurrentIndex_Name, MissionTypeCurrentIndex);
    }
    #endregion

    #region MissionBranchID
    static void InitMissionBranchID()
    {
        ReadInt(ref MissionBranchID_Name, ref MissionBranchID);
    }
    public static int ReadMissionBranchID()
    {
        return MissionBranchID;
    }
    public static void SaveMissionBranchID(int value)
    {
        MissionBranchID = value;
        SaveInt(ref MissionBranchID_Name, MissionBranchID);
    }

    /// <summary>
    /// As in the main-mission pair, the key (ReceiveCurMissionBranch_Name) and the field
    /// (ReceivedCurMissionBranch) have different names.
    /// </summary>
    public static void InitReceiveCurMissionBranch()
    {
        ReadBool(ref ReceiveCurMissionBranch_Name, ref ReceivedCurMissionBranch);
    }

    public static void SaveReceiveCurMissionBranch(bool value)
    {
        SaveBool(ref ReceiveCurMissionBranch_Name, value);
    }
    #endregion

    #region HasSavedSpecialMissionData
    public static void InitHasSavedSpecialMissionData()
    {
        ReadBool(ref HasSavedSpecialMissionData_Name, ref HasSavedSpecialMissionData);
    }
    public static void SaveHasSavedSpecialMissionData(bool value)
    {
        SaveBool(ref HasSavedSpecialMissionData_Name, value);
    }

    /// <summary>
    /// The payload has no static field. ReadString fills the caller's variable through the ref
    /// parameter, so the caller owns the string it gets back.
    /// </summary>
    public static void ReadSpecialMissionData(ref string value)
    {
        ReadString(ref SpecialMissionData_Name, ref value);
    }
    /// <summary>
    /// The value is passed by ref because SaveString takes ref parameters. Nothing in this method
    /// assigns it, so any change to the caller's variable could only come from SaveString.
    /// </summary>
    public static void SaveSpecialMissionData(ref string value)
    {
        SaveString(ref SpecialMissionData_Name, ref value);
    }
    /// <summary>
    /// Used for the daily mission data, which also has no field here. The shared static key is
    /// passed by ref alongside the caller's string.
    /// </summary>
    public static void ReadDailyMissionData(ref string value)
    {
        ReadString(ref DailyMissionData_Name, ref value);
    }
    public static void SaveDailyMissionData(ref string value)
    {
        SaveString(ref DailyMissionData_Name, ref value);
    }
    #endregion

    # region BoxRealtimeData

    /// <summary>
    /// Box data travels as one string under a single fixed key, with no per-item ID.
    /// </summary>
    public static void ReadBoxRealtimeData(ref string value)
    {
        ReadString(ref BoxRealtimeData_Name, ref value);
    }

    public static void SaveBoxRealtimeData(ref string value)
    {
        SaveString(ref BoxRealtimeData_Name, ref value);
    }
    #endregion

    #region gold
    /// <summary>
    /// Loads the saved gold balance. AddGold and SaveGold both work from this field afterwards.
    /// </summary>
    static void InitGold()
    {
        ReadInt(ref Gold_Name, ref Gold);
    }
    /// <summary>
    /// Sets and stores the balance with no clamping. A negative value passed here is stored as is,
    /// unlike AddGold, which resets a negative result to zero in memory.
    /// </summary>
    public static void SaveGold(int value)
    {
        Gold = value;
        SaveInt(ref Gold_Name, Gold);
    }
    /// <summary>
    /// Adds or removes gold and updates the spending or earning counters. Only a non-negative
    /// amount is written to storage immediately; a spend changes memory only until the next
    /// SaveGold or SaveDatas. An amount of 0 takes the earning branch and saves with nothing added.
    /// </summary>
    public static void AddGold(int addnum)
    {
        // The sum is applied before any checks. Example: Gold 100 and addnum -30 give 70 in
        // memory, and nothing is stored yet.
        Gold += addnum;

        // A negative amount counts as spending. Mathf.Abs turns -30 into 30 for both counters, so
        // the counters only ever grow.
        if(addnum < 0)
        {
            // The daily-mission and achievement counters receive the full amount asked for, not
            // the part actually covered. Example: Gold 20 with addnum -50 adds 50 to each counter
            // even though the balance only drops by 20 after the clamp.
            DailyMissionLoader.GetDailyMissionRealtimeData().hasSpendGold += Mathf.Abs(addnum);
            // Every spend also runs a UI check through the UI manager's playing-UI creator, so
            // AddGold with a negative amount depends on that object being reachable.
            UI_Manage.GetInstance().uiPlayingUICreator.CheckButtonMissionScale();
            AchievementLoader.GetAchievementRealtimeData().spend_gold += Mathf.Abs(addnum);
        }
        else
        {
            // Earned gold is persisted right away by passing the new total through SaveGold, which
            // reassigns the same value and writes it.
            SaveGold(Gold);
            AchievementLoader.GetAchievementRealtimeData().earn_gold += addnum;
        }

        // The clamp runs after the save in the earning branch and after the counters in the
        // spending branch. Example: Gold -10 with addnum 5 stores -5, then sets memory to 0, so
        // storage and memory differ until the next save.
        if(Gold < 0)
        {
            Gold = 0;
        }
    }
    #endregion

    #region gem
    /// <summary>
    /// Loads the saved gem balance that AddGem and SaveGem later work from.
    /// </summary>
    static void InitGem()
    {
        ReadInt(ref Gem_Name, ref Gem);
    }
    /// <summary>
    /// Sets and stores gems with no clamping, so a negative value is kept as given.
    /// </summary>
    public static void SaveGem(int value)
    {
        Gem = value;
        SaveInt(ref Gem_Name, Gem);
    }
    /// <summary>
    /// Works the same way as AddGold: a spend changes memory only and bumps the daily-mission and
    /// achievement spend counters by its absolute value, while a non-negative amount is saved at
    /// once and added to the earned counter.
    /// </summary>
    public static void AddGem(int addnum)
    {
        Gem += addnum;

        if(addnum < 0)
        {
            // Example: Gem 5 with addnum -8 adds 8 to hasSpendGem and spend_gem, leaves Gem at -3,
            // and the clamp below then sets it to 0.
            DailyMissionLoader.GetDailyMissionRealtimeData().hasSpendGem += Mathf.Abs(addnum);
            UI_Manage.GetInstance().uiPlayingUICreator.CheckButtonMissionScale();
            AchievementLoader.GetAchievementRealtimeData().spend_gem += Mathf.Abs(addnum);
        }
        else
        {
            // Zero and positive amounts are stored immediately. A spend waits for SaveDatas or
            // another SaveGem.
            SaveGem(Gem);
            AchievementLoader.GetAchievementRealtimeData().earn_gem += addnum;
        }

        // Resetting to 0 happens only in memory. In the earning branch the possibly negative total
        // has already been written.
        if(Gem < 0)
        {
            Gem = 0;
        }

    }
    #endregion

    #region pistolbullet
    static void InitPistolBullet()
    {
        ReadInt(ref PistolBullet_Name, ref PistolBullet);
    }
    /// <summary>
    /// Returns the cached pistol ammo. SavePistolBullet updates it before writing, so it matches
    /// storage after each save.
    /// </summary>
    public static int ReadPistolBullet()
    {
        return PistolBullet;
    }
    public static void SavePistolBullet(int value)
    {
        PistolBullet = value;
        SaveInt(ref PistolBullet_Name, PistolBullet);
    }
    #endregion

    #region pistolbulletmax
    static void InitPistolBulletMax()
    {
        ReadInt(ref PistolBulletMax_Name, ref PistolBulletMax);
    }
    /// <summary>
    /// The ammo caps are stored like any int. Nothing here keeps the ammo count at or below its
    /// cap.
    /// </summary>
    public static void SavePistolBulletMax(int value)
    {
        PistolBulletMax = value;
        SaveInt(ref PistolBulletMax_Name, PistolBulletMax);
    }
    #endregion

    #region riflebullet
    public static void InitRilfeBullet()
    {
        ReadInt(ref RilfeBullet_Name, ref RilfeBullet);
    }
    public static int ReadRilfeBullet()
    {
        return RilfeBullet;
    }
    public static void SaveRilfeBullet(int value)
    {
        RilfeBullet = value;
        SaveInt(ref RilfeBullet_Name, RilfeBullet);
    }
    #endregion

    #region riflebulletmax
    public static void InitRilfeBulletMax()
    {
        ReadInt(ref RilfeBulletMax_Name, ref RilfeBulletMax);
    }
    public static void SaveRilfeBulletMax(int value)
    {
        RilfeBulletMax = value;
        SaveInt(ref RilfeBulletMax_Name, RilfeBulletMax);
    }
    #endregion

    #region shotgunbullet
    static void InitShotgunBullet()
    {
        ReadInt(ref ShotgunBullet_Name, ref ShotgunBullet);
    }
    public static int ReadShotgunBullet()
    {
        return ShotgunBullet;
    }
    public static void SaveShotgunBullet(int value)
    {
        ShotgunBullet = value;
        SaveInt(ref ShotgunBullet_Name, ShotgunBullet);
    }
    #endregion

    #region shotgunbulletmax
    static void InitShotgunBulletMax()
    {
        ReadInt(ref ShotgunBulletMax_Name, ref ShotgunBulletMax);
    }
    public static void SaveShotgunBulletMax(int value)
    {
        ShotgunBulletMax = value;
        SaveInt(ref ShotgunBulletMax_Name, ShotgunBulletMax);
    }
    #endregion

    #region GunRealTimeData
    /// <summary>
    /// Builds a per-gun key by appending the ID to the prefix. Example: ID 3 gives
    /// "GunRealTimeData_Name3" and ID -1 gives "GunRealTimeData_Name-1". The key is a local, so
    /// passing it by ref cannot change the shared prefix.
    /// </summary>
    public static void ReadGunRealTimeData(int ID, ref string value)
    {
        string data_name_id = GunRealTimeData_Name + ID;
        ReadString(ref data_name_id, ref value);
    }
    /// <summary>
    /// Writes under the same key that ReadGunRealTimeData builds, so a given ID always maps to the
    /// same entry.
    /// </summary>
    public static void SaveGunRealTimeData(int ID, ref string value)
    {
        string data_name_id = GunRealTimeData_Name + ID;
        SaveString(ref data_name_id, ref value);
    }
    #endregion

    #region KnifeRealTimeData
    /// <summary>
    /// Same ID-suffixed key scheme as the guns, but with its own prefix, so knife 3 and gun 3 are
    /// stored as separate entries.
    /// </summary>
    public static void ReadKnifeRealTimeData(int ID, ref string value)
    {
        string data_name_id = KnifeRealTimeData_Name + ID;
        ReadString(ref data_name_id, ref value);
    }
    public static void SaveKnifeRealTimeData(int ID, ref string value)
    {
        string data_name_id = KnifeRealTimeData_Name + ID;
        SaveString(ref data_name_id, ref value);
    }
    #endregion

    #region ClothesRealTimeData
    /// <summary>
    /// Clothes entries are keyed as the prefix plus the ID, like the guns and knives.
    /// </summary>
    public static void ReadClothesRealTimeData(int ID, ref string value)
    {
        string data_name_id = ClothesRealTimeData_Name + ID;
        ReadString(ref data_name_id, ref value);
    }
    public static void SaveClothesRealTimeData(int ID, ref string value)
    {
        string data_name_id = ClothesRealTimeData_Name + ID;
        SaveString(ref data_name_id, ref value);
    }
    #endregion

    #region HorseRealTimeData
    /// <summary>
    /// Horse entries use the same prefix-plus-ID key scheme.
    /// </summary>
    public static void ReadHorseRealTimeData(int ID, ref string value)
    {
        string data_name_id = HorseRealTimeData_Name + ID;
        ReadString(ref data_name_id, ref value);
    }
    public static void SaveHorseRealTimeData(int ID, ref string value)
    {
        string data_name_id = HorseRealTimeData_Name + ID;
        SaveString(ref data_name_id, ref value);
    }
    #endregion

    #region MyPlayerRealTimeData
    /// <summary>
    /// Only one player entry exists, so the static key is passed directly with no ID appended.
    /// </summary>
    public static void ReadMyPlayerRealTimeData(ref string value)
    {
        ReadString(ref MyPlayerRealTimeData_Name, ref value);
    }
    public static void SaveMyPlayerRealTimeData(ref string value)
    {
        SaveString(ref MyPlayerRealTimeData_Name, ref value);
    }
    #endregion

    #region MissionMainRealTimeData
    /// <summary>
    /// Main-mission entries are keyed per ID. Example: mission 12 reads
    /// "MissionMainRealTimeData_Name12".
    /// </summary>
    public static void ReadMissionMainRealTimeData(int ID, ref string value)
    {
        string data_name_id = MissionMainRealTimeData_Name + ID;
        ReadString(ref data_name_id, ref value);
    }
    public static void SaveMissionMainRealTimeData(int ID, ref string value)
    {
        string data_name_id = MissionMainRealTimeData_Name + ID;
        SaveString(ref data_name_id, ref value);
    }
    #endregion

    #region MissionBranchRealTimeData

    /// <summary>
    /// Branch missions use their own prefix, so a branch and a main mission with the same ID never
    /// share an entry.
    /// </summary>
    public static void ReadMissionBranchRealTimeData(int ID, ref string value)
    {
        string data_name_id = MissionBranchRealTimeData_Name + ID;
        ReadString(ref data_name_id, ref value);
    }
    public static void SaveMissionBranchRealTimeData(int ID, ref string value)
    {
        string data_name_id = MissionBranchRealTimeData_Name + ID;
        SaveString(ref data_name_id, ref value);
    }
    #endregion

    #region LimitedOfferRealTimeData
    /// <summary>
    /// Limited-offer entries are keyed per ID under the offer prefix.
    /// </summary>
    public static void ReadLimitedOfferRealTimeData(int ID, ref string value)
    {
        string data_name_id = LimitedOfferRealTimeData_Name + ID;
        ReadString(ref data_name_id, ref value);
    }
    public static void SaveLimitedOfferRealTimeData(int ID, ref string value)
    {
        string data_name_id = LimitedOfferRealTimeData_Name + ID;
        SaveString(ref data_name_id, ref value);
    }
    #endregion

    #region PlayerHasBurn
    public static void InitPlayerHasBurn()
    {
        ReadBool(ref PlayerHasBurn_Name, ref PlayerHasBurn);
    }
    /// <summary>
    /// Writes storage only. PlayerHasBurn keeps its value until it is assigned directly or
    /// reloaded.
    /// </summary>
    public static void SavePlayerHasBurn(bool value)
    {
        SaveBool(ref PlayerHasBurn_Name, value);
    }
    #endregion

    #region CurrentSceneID
    static void InitCurrentSceneID()
    {
        ReadInt(ref CurrentSceneID_Name, ref CurrentSceneID);
    }
    /// <summary>
    /// The scene ID starts at -1 and is stored through the same assign-then-write pattern as the
    /// other ints.
    /// </summary>
    public static void SaveCurrentSceneID(int value)
    {
        CurrentSceneID = value;
        SaveInt(ref CurrentSceneID_Name, CurrentSceneID);
    }

    #endregion

    #region CurrentPlayerPosition
    static void InitCurrentPlayerPosition()
    {
        // ReadVector3 fills the whole vector through the ref parameter, in the same way the int
        // and bool reads work.
        ReadVector3(ref CurrentPlayerPosition_Name, ref CurrentPlayerPosition);
    }
    public static Vector3 ReadCurrentPlayerPosition()
    {
        return CurrentPlayerPosition;
    }
    /// <summary>
    /// Assigns the field before storing it, so ReadCurrentPlayerPosition returns the new value
    /// right away.
    /// </summary>
    public static void SaveCurrentPlayerPosition(Vector3 value)
    {
        CurrentPlayerPosition = value;
        SaveVector3(ref CurrentPlayerPosition_Name, CurrentPlayerPosition);
    }
    #endregion

    #region CurrentPlayerRotation
    static void InitCurrentPlayerRotation()
    {
        ReadVector3(ref CurrentPlayerRotation_Name, ref CurrentPlayerRotation);
    }
    public static Vector3 ReadCurrentPlayerRotation()
    {
        return CurrentPlayerRotation;
    }
    /// <summary>
    /// Rotation is stored as a Vector3 the same way as position, with assign-then-write order.
    /// </summary>
    public static void SaveCurrentPlayerRotation(Vector3 value)
    {
        CurrentPlayerRotation = value;
        SaveVector3(ref CurrentPlayerRotation_Name, CurrentPlayerRotation);
    }
    #endregion

    #region PlayerIsOnHorse
    public static void InitPlayerIsOnHorse()
    {
        ReadBool(ref PlayerIsOnHorse_Name, ref PlayerIsOnHorse);
    }
    /// <summary>
    /// Writes storage only. PlayerIsOnHorse itself is unchanged by this call.
    /// </summary>
    public static void SavePlayerIsOnHorse(bool value)
    {
        SaveBool(ref PlayerIsOnHorse_Name, value);
    }
    #endregion

    #region MinBloodCurNum
    static void InitMinBloodCurNum()
    {
        ReadInt(ref MinBloodCurNum_Name, ref MinBloodCurNum);
    }
    public static void SaveMinBloodCurNum(int value)
    {
        MinBloodCurNum = value;
        SaveInt(ref MinBloodCurNum_Name, MinBloodCurNum);
    }
    #endregion

    #region MinBloodMaxNum
    static void InitMinBloodMaxNum()
    {
        ReadInt(ref MinBloodMaxNum_Name, ref MinBloodMaxNum);
    }
    public static void SaveMinBloodMaxNum(int value)
    {
        MinBloodMaxNum = value;
        SaveInt(ref MinBloodMaxNum_Name, MinBloodMaxNum);
    }
    #endregion

    #region MaxBloodCurNum
    static void InitMaxBloodCurNum()
    {
        ReadInt(ref MaxBloodCurNum_Name, ref MaxBloodCurNum);
    }
    public static void SaveMaxBloodCurNum(int value)
    {
        MaxBloodCurNum = value;
        SaveInt(ref MaxBloodCurNum_Name, MaxBloodCurNum);
    }
    #endregion

    #region MaxBloodMaxNum
    static void InitMaxBloodMaxNum()
    {
        ReadInt(ref MaxBloodMaxNum_Name, ref MaxBloodMaxNum);
    }
    /// <summary>
    /// Returns the cached blood cap. It is the only blood value here with a Read wrapper; the other
    /// blood fields are read directly.
    /// </summary>
    public static int ReadMaxBloodMaxNum()
    {
        return MaxBloodMaxNum;
    }
    public static void SaveMaxBloodMaxNum(int value)
    {
        MaxBloodMaxNum = value;
        SaveInt(ref MaxBloodMaxNum_Name, MaxBloodMaxNum);
    }
    #endregion

    #region AniSkinDeer
    static void InitAniSkinDeer()
    {
        ReadInt(ref AniSkinDeer_Name, ref AniSkinDeer);
    }
    /// <summary>
    /// The five animal-skin counts share one pattern: an int field under its own key, loaded in
    /// AwakeLoad and written through an assign-then-write setter.
    /// </summary>
    public static void SaveAniSkinDeer(int value)
    {
        AniSkinDeer = value;
        SaveInt(ref AniSkinDeer_Name, AniSkinDeer);
    }
    #endregion

    #region AniSkinWolf
    static void InitAniSkinWolf()
    {
        ReadInt(ref AniSkinWolf_Name, ref AniSkinWolf);
    }
    public static void SaveAniSkinWolf(int value)
    {
        AniSkinWolf = value;
        SaveInt(ref AniSkinWolf_Name, AniSkinWolf);
    }
    #endregion

    #region AniSkinFox
    static void InitAniSkinFox()
    {
        ReadInt(ref AniSkinFox_Name, ref AniSkinFox);
    }
    public static void SaveAniSkinFox(int value)
    {
        AniSkinFox = value;
        SaveInt(ref AniSkinFox_Name, AniSkinFox);
    }
    #endregion

    #region AniSkinBeer
    static void InitAniSkinBeer()
    {
        ReadInt(ref AniSkinBeer_Name, ref AniSkinBeer);
    }
    public static void SaveAniSkinBeer(int value)
    {
        AniSkinBeer = value;
        SaveInt(ref AniSkinBeer_Name, AniSkinBeer);
    }
    #endregion

    #region AniSkinCheetah
    static void InitAniSkinCheetah()
    {
        ReadInt(ref AniSkinCheetah_Name, ref AniSkinCheetah);
    }
    public static void SaveAniSkinCheetah(int value)
    {
        AniSkinCheetah = value;
        SaveInt(ref AniSkinCheetah_Name, AniSkinCheetah);
    }
    #endregion

    #region GunPart

    /// <summary>
    /// Reads into GunPart1, which is 10 until loaded.
    /// </summary>
    static void InitGunPart1()
    {
        ReadInt(ref GunPart1_Name, ref GunPart1);
    }
    public static void SaveGunPart1(int value)
    {
        GunPart1 = value;
        SaveInt(ref GunPart1_Name, GunPart1);
    }

    static void InitGunPart2()
    {
        ReadInt(ref GunPart2_Name, ref GunPart2);
    }
    public static void SaveGunPart2(int value)
    {
        GunPart2 = value;
        SaveInt(ref GunPart2_Name, GunPart2);
    }

    static void InitGunPart3()
    {
        ReadInt(ref GunPart3_Name, ref GunPart3);
    }
    public static void SaveGunPart3(int value)
    {
        GunPart3 = value;
        SaveInt(ref GunPart3_Name, GunPart3);
    }

    static void InitGunPart4()
    {
        ReadInt(ref GunPart4_Name, ref GunPart4);
    }
    public static void SaveGunPart4(int value)
    {
        GunPart4 = value;
        SaveInt(ref GunPart4_Name, GunPart4);
    }
    #endregion

    #region CollectableBottle
    static void InitCollectableBottle()
    {
        ReadInt(ref CollectableBottle_Name, ref CollectableBottle);
    }
    public static void SaveCollectableBottle(int value)
    {
        CollectableBottle = value;
        SaveInt(ref CollectableBottle_Name, CollectableBottle);
    }
    #endregion

    #region CollectableBottleRealTimeData
    /// <summary>
    /// Collectable entries use the ID-suffixed key scheme, kept separate from the single
    /// CollectableBottle count.
    /// </summary>
    public static void ReadCollectableRealTimeData(int ID, ref string value)
    {
        string data_name_id = CollectableRealTimeData_Name + ID;
        ReadString(ref data_name_id, ref value);
    }
    public static void SaveCollectableRealTimeData(int ID, ref string value)
    {
        string data_name_id = CollectableRealTimeData_Name + ID;
        SaveString(ref data_name_id, ref value);
    }
    #endregion

    #region MissionSaveRealtime
    static void InitMissionSaveBlood()
    {
        ReadInt(ref MissionSaveBlood_Name, ref MissionSaveBlood);
    }
    /// <summary>
    /// Stored under its own key, separately from the blood counters above, so writing it leaves
    /// those counters untouched.
    /// </summary>
    public static void SaveMissionSaveBlood(int value)
    {
        MissionSaveBlood = value;
        SaveInt(ref MissionSaveBlood_Name, MissionSaveBlood);
    }


    static void InitMissionSavePistolBullet()
    {
        ReadInt(ref MissionSavePistolBullet_Name, ref MissionSavePistolBullet);
    }
    public static void SaveMissionSavePistolBullet(int value)
    {
        MissionSavePistolBullet = value;
        SaveInt(ref MissionSavePistolBullet_Name, MissionSavePistolBullet);
    }


    public static void InitMissionSaveRilfeBullet()
    {
        ReadInt(ref MissionSaveRilfeBullet_Name, ref MissionSaveRilfeBullet);
    }
    public static void SaveMissionSaveRilfeBullet(int value)
    {
        MissionSaveRilfeBullet = value;
        SaveInt(ref MissionSaveRilfeBullet_Name, MissionSaveRilfeBullet);
    }


    static void InitMissionSaveShotgunBullet()
    {
        ReadInt(ref MissionSaveShotgunBullet_Name, ref MissionSaveShotgunBullet);
    }
    public static void SaveMissionSaveShotgunBullet(int value)
    {
        MissionSaveShotgunBullet = value;
        SaveInt(ref MissionSaveShotgunBullet_Name, MissionSaveShotgunBullet);
    }
    #endregion

    #region ReplayMissionID
    static void InitReplayMissionID()
    {
        ReadInt(ref ReplayMissionID_Name, ref ReplayMissionID);
    }
    public static void SaveReplayMissionID(int value)
    {
        ReplayMissionID = value;
        SaveInt(ref ReplayMissionID_Name, ReplayMissionID);
    }
    #endregion

    #region ShouldReplayMission
    public static void InitShouldReplayMission()
    {
        ReadBool(ref ShouldReplayMission_Name, ref ShouldReplayMission);
    }
    /// <summary>
    /// Writes storage only. ShouldReplayMission stays as it was until assigned directly or
    /// reloaded.
    /// </summary>
    public static void SaveShouldReplayMission(bool value)
    {
        SaveBool(ref ShouldReplayMission_Name, value);
    }
    #endregion

    #region IsReplayMissionMain
    public static void InitIsReplayMissionMain()
    {
        ReadBool(ref IsReplayMissionMain_Name, ref IsReplayMissionMain);
    }
    /// <summary>
    /// IsReplayMissionMain starts true. This setter writes storage without assigning the field.
    /// </summary>
    public static void SaveIsReplayMissionMain(bool value)
    {
        SaveBool(ref IsReplayMissionMain_Name, value);
    }
    #endregion

    #region HasPlayedTutorial
    public static void InitHasPlayedTutorial()
    {
        ReadBool(ref HasPlayedTutorial_Name, ref HasPlayedTutorial);
    }
    public static void SaveHasPlayedTutorial(bool value)
    {
        SaveBool(ref HasPlayedTutorial_Name, value);
    }
    #endregion

	#region TutorialHasRideHorse
	public static void InitTutorialHasRideHorse()
	{
		ReadBool(ref TutorialHasRideHorse_Name, ref TutorialHasRideHorse);
	}
	public static void SaveTutorialHasRideHorse(bool value)
	{
		SaveBool(ref TutorialHasRideHorse_Name, value);
	}
	#endregion
	
	#region TutorialStoreFinshed
	public static void InitTutorialStoreFinshed()
	{
		ReadBool(ref TutorialStoreFinshed_Name, ref TutorialStoreFinshed);
	}
	public static void SaveTutorialStoreFinshed(bool value)
	{
		SaveBool(ref TutorialStoreFinshed_Name, value);
	}
	#endregion

	#region TutorialMapFinshed
	public static void InitTutorialMapFinshed()
	{
		ReadBool(ref TutorialMapFinshed_Name, ref TutorialMapFinshed);
	}
	public static void SaveTutorialMapFinshed(bool value)
	{
		SaveBool(ref TutorialMapFinshed_Name, value);
	}
    #endregion


    #region HasPlayedQuickDrawTutorial
    public static void InitHasPlayedQuickDrawTutorial()
    {
        ReadBool(ref HasPlayedQuickDrawTutorial_Name, ref HasPlayedQuickDrawTutorial);
    }
    public static void SaveHasPlayedQuickDrawTutorial(bool value)
    {
        SaveBool(ref HasPlayedQuickDrawTutorial_Name, value);
    }
    #endregion

	#region HasPlayedDartTutorial
	public static void InitHasPlayedDartTutorial()
	{
		ReadBool(ref HasPlayedDartTutorial_Name, ref HasPlayedDartTutorial);
	}
	public static void SaveHasPlayedDartTutorial(bool value)
	{
		SaveBool(ref HasPlayedDartTutorial_Name, value);
	}
    #endregion

    #region Has21Cheat
    public static void InitHas21Cheat()
    {
        ReadBool(ref Has21Cheat_Name, ref Has21Cheat);
    }
    public static void SaveHas21Cheat(bool value)
    {
        SaveBool(ref Has21Cheat_Name, value);
    }
    #endregion

    #region Has21InsuranceHints
    public static void InitHas21InsuranceHints()
    {
        ReadBool(ref Has21InsuranceHints_Name, ref Has21InsuranceHints);
    }
    public static void SaveHas21InsuranceHints(bool value)
    {
        SaveBool(ref Has21InsuranceHints_Name, value);
    }
    #endregion

    #region HasPlayedSevenDailyTutorial
    public static void InitHasPlayedSevenDailyTutorial()
    {
        ReadBool(ref HasPlayedSevenDailyTutorial_Name, ref HasPlayedSevenDailyTutorial);
    }
    public static void SaveHasPlayedSevenDailyTutorial(bool value)
    {
        SaveBool(ref HasPlayedSevenDailyTutorial_Name, value);
    }
    #endregion

    #region HasPlayedUpgradWeapon
    public static void InitHasPlayedUpgradWeapon()
    {
        ReadBool(ref HasPlayedUpgradWeapon_Name, ref HasPlayedUpgradWeapon);
    }
    public static void SaveHasPlayedUpgradWeapon(bool value)
    {
        SaveBool(ref HasPlayedUpgradWeapon_Name, value);
    }
    #endregion

    #region HasClickedSpecialOffer
    public static void InitHasClickedSpecialOffer()
    {
        ReadBool(ref HasClickedSpecialOffer_Name, ref HasClickedSpecialOffer);
    }
    public static void SaveHasClickedSpecialOffer(bool value)
    {
        SaveBool(ref HasClickedSpecialOffer_Name, value);
    }
    #endregion

    #region HasPlayedBuyWeapon
    public static void InitHasPlayedBuyWeapon()
    {
        ReadBool(ref HasPlayedBuyWeapon_Name, ref HasPlayedBuyWeapon);
    }
    public static void SaveHasPlayedBuyWeapon(bool value)
    {
        SaveBool(ref HasPlayedBuyWeapon_Name, value);
    }
    #endregion

    #region HasPlayedCloseGiveUp
    public static void InitHasPlayedCloseGiveUp()
    {
        ReadBool(ref HasPlayedCloseGiveUp_Name, ref HasPlayedCloseGiveUp);
    }
    public static void SaveHasPlayedCloseGiveUp(bool value)
    {
        SaveBool(ref HasPlayedCloseGiveUp_Name, value);
    }
    #endregion

    #region HasShownBuyBulletTutorial
    public static void InitHasShownBuyBulletTutorial()
    {
        ReadBool(ref HasShownBuyBulletTutorial_Name, ref HasShownBuyBulletTutorial);
    }
    public static void SaveHasShownBuyBulletTutorial(bool value)
    {
        SaveBool(ref HasShownBuyBulletTutorial_Name, value);
    }
    #endregion

    #region Achievement Data
    /// <summary>
    /// Copies the key into a local before passing it by ref, so nothing done through the ref can
    /// reassign AchievementData_Name itself.
    /// </summary>
    public static void ReadAchievementData(ref string value)
    {
        string data_name_id = AchievementData_Name;
        ReadString(ref data_name_id, ref value);
    }
    /// <summary>
    /// Saves under the same key as ReadAchievementData, through the same local copy.
    /// </summary>
    public static void SaveAchievementData(ref string value)
    {
        string data_name_id = AchievementData_Name;
        SaveString(ref data_name_id, ref value);
    }
    #endregion

    #region HasShowWarningBadPhone
    public static void InitHasShowWarningBadPhone()
    {
        ReadBool(ref HasShowWarningBadPhone_Name, ref HasShowWarningBadPhone);
    }
    public static void SaveHasShowWarningBadPhone(bool value)
    {
        SaveBool(ref HasShowWarningBadPhone_Name, value);
    }
    #endregion

    #region DailuBonusRewardDay
    static void InitDailuBonusRewardDay()
    {
        ReadInt(ref DailuBonusRewardDay_Name, ref DailuBonusRewardDay);
    }
    /// <summary>
    /// Setters from here on follow the int pattern, so the day and counter fields update in memory
    /// at once and are stored with no range checks.
    /// </summary>
    public static void SaveDailuBonusRewardDay(int value)
    {
        DailuBonusRewardDay = value;
        SaveInt(ref DailuBonusRewardDay_Name, DailuBonusRewardDay);
    }
    #endregion

    #region DailuBonusHasRewardDays
    static void InitDailuBonusHasRewardDays()
    {
        ReadInt(ref DailuBonusHasRewardDays_Name, ref DailuBonusHasRewardDays);
    }
    public static void SaveDailuBonusHasRewardDays(int value)
    {
        DailuBonusHasRewardDays = value;
        SaveInt(ref DailuBonusHasRewardDays_Name, DailuBonusHasRewardDays);
    }
    #endregion


    #region LTO_ShowDay
    static void InitLTO_ShowDay()
    {
        ReadInt(ref LTO_ShowDay_Name, ref LTO_ShowDay);
    }
    /// <summary>
    /// LTO_ShowDay and LTO_ShowDay_InStore are separate keys, so saving one never changes the
    /// other.
    /// </summary>
    public static void SaveLTO_ShowDay(int value)
    {
        LTO_ShowDay = value;
        SaveInt(ref LTO_ShowDay_Name, LTO_ShowDay);
    }
    #endregion


    #region LTO_ShowDay_InStore
    static void InitLTO_ShowDay_InStore()
    {
        ReadInt(ref LTO_ShowDay_InStore_Name, ref LTO_ShowDay_InStore);
    }
    public static void SaveLTO_ShowDay_InStore(int value)
    {
        LTO_ShowDay_InStore = value;
        SaveInt(ref LTO_ShowDay_InStore_Name, LTO_ShowDay_InStore);
    }
    #endregion




    #region HasPlayedMissionScale
    public static void InitHasPlayedMissionScale()
    {
        ReadBool(ref HasPlayedMissionScale_Name, ref HasPlayedMissionScale);
    }
    public static void SaveHasPlayedMissionScale(bool value)
    {
        SaveBool(ref HasPlayedMissionScale_Name, value);
    }
    #endregion


    #region HasShowReplayTutorial
    public static void InitHasShowReplayTutorial()
    {
        ReadBool(ref HasShowReplayTutorial_Name, ref HasShowReplayTutorial);
    }
    public static void SaveHasShowReplayTutorial(bool value)
    {
        SaveBool(ref HasShowReplayTutorial_Name, value);
    }
    #endregion

    #region HasShowSideQuestDes
    public static void InitHasShowSideQuestDes()
    {
        ReadBool(ref HasShowSideQuestDes_Name, ref HasShowSideQuestDes);
    }
    public static void SaveHasShowSideQuestDes(bool value)
    {
        SaveBool(ref HasShowSideQuestDes_Name, value);
    }
    #endregion



    #region HasShowBoxHelp
    public static void InitHasShowBoxHelp()
    {
        ReadBool(ref HasShowBoxHelp_Name, ref HasShowBoxHelp);
    }
    public static void SaveHasShowBoxHelp(bool value)
    {
        SaveBool(ref HasShowBoxHelp_Name, value);
    }
    #endregion

    #region HasShow21Help
    public static void InitHasShow21Help()
    {
        ReadBool(ref HasShow21Help_Name, ref HasShow21Help);
    }
    public static void SaveHasShow21Help(bool value)
    {
        SaveBool(ref HasShow21Help_Name, value);
    }
    #endregion


	#region LastFreeRewardDay

	/// <summary>
	/// The fields from here down start at -1 or 0 and are loaded by AwakeLoad and written by
	/// SaveDatas, like the rest.
	/// </summary>
	static void InitLastFreeRewardDay()
	{
		ReadInt(ref LastFreeRewardDay_Name, ref LastFreeRewardDay);
	}
	public static void SaveLastFreeRewardDay(int value)
	{
		LastFreeRewardDay = value;
		SaveInt(ref LastFreeRewardDay_Name, LastFreeRewardDay);
	}

	#endregion


	#region VipRewardDay
	
	static void InitVipRewardDay()
	{
		ReadInt(ref VipRewardDay_Name, ref VipRewardDay);
	}
	public static void SaveVipRewardDay(int value)
	{
		VipRewardDay = value;
		SaveInt(ref VipRewardDay_Name, VipRewardDay);
	}
	
	#endregion


	#region FreeRewardTimes
	
	static void InitFreeRewardTimes()
	{
		ReadInt(ref FreeRewardTimes_Name, ref FreeRewardTimes);
	}
	/// <summary>
	/// The count is stored as given. Nothing here increments it, caps it, or resets it per day.
	/// </summary>
	public static void SaveFreeRewardTimes(int value)
	{
		FreeRewardTimes = value;
		SaveInt(ref FreeRewardTimes_Name, FreeRewardTimes);
	}
	
	#endregion


	#region FreeRevivalDayTime
	
	static void InitFreeRevivalDayTime()
	{
		ReadInt(ref FreeRevivalDayTime_Name, ref FreeRevivalDayTime);
	}
	public static void SaveFreeRevivalDayTime(int value)
	{
		FreeRevivalDayTime = value;
		SaveInt(ref FreeRevivalDayTime_Name, FreeRevivalDayTime);
	}
	
	#endregion


	#region FreeRevivalTimesToday
	
	static void InitFreeRevivalTimesToday()
	{
		ReadInt(ref FreeRevivalTimesToday_Name, ref FreeRevivalTimesToday);
	}
	/// <summary>
	/// Stored independently of FreeRevivalDayTime. Keeping the two consistent is up to the callers.
	/// </summary>
	public static void SaveFreeRevivalTimesToday(int value)
	{
		FreeRevivalTimesToday = value;
		SaveInt(ref FreeRevivalTimesToday_Name, FreeRevivalTimesToday);
	}
	
	#endregion


	#region LastShowVipDayTime
	
	static void InitLastShowVipDayTime()
	{
		ReadInt(ref LastShowVipDayTime_Name, ref LastShowVipDayTime);
	}
	public static void SaveLastShowVipDayTime(int value)
	{
		LastShowVipDayTime = value;
		SaveInt(ref LastShowVipDayTime_Name, LastShowVipDayTime);
	}
	
	#endregion

    #endregion
}
