/*
 * LoadAll reads saved progress and the data tables once per process. The remaining methods wrap
 * PlayerPrefs reads and writes for ints, bools, strings and vectors. The read helpers pass the
 * current value as the default, so a missing key leaves the caller's value unchanged. Writes stay
 * in PlayerPrefs until RefreshData saves them.
 */
using UnityEngine;

public class GameDataSaveBase {

    /// <summary>
    /// Captured once, when the class is first used.
    /// </summary>
    public static RuntimePlatform NowPlatForm = Application.platform;

    // set false to read them again (a new start in the same process)
    public static bool HasLoaded = false;

    // read saved progress and the tables once, at the game's start
    public static void LoadAll()
    {
        if (HasLoaded)
            return;
        // Set before loading begins, so a call to LoadAll made while the loads run returns at
        // once.
        HasLoaded = true;
        // Runs first, since KnifeLoader and BoxLoader read their saved JSON through GameDataSave
        // while loading.
        GameDataSave.AwakeLoad();
        GoodsLoader.LoadData();
        GunLoader.LoadData();
        KnifeLoader.LoadData();
        ClothesLoader.LoadData();
        HorseLoader.LoadData();
        BulletLoader.LoadData();
        BloodLoader.LoadData();
        BoxLoader.LoadData();
        BoxDropLoader.LoadData();
        MyPlayerLoader.LoadData();
        CollectableLoader.LoadData();
        LimitedOfferLoader.LoadData();
        DailyMissionLoader.LoadData();
        AchievementLoader.LoadData();
        // Loaded only when its list is empty, so data already in memory is kept when LoadAll runs
        // again.
        if (VipDailyBonusLoader.GetVipDailyBonusKindIDs().Count == 0)
            VipDailyBonusLoader.LoadData();
        DropItemLoader.LoadData();
        DrawGameLoader.LoadData();
        AnimalLoader.LoadData();
        EnemyNpcLoader.LoadData();
        EnemyOgreLoader.LoadData();
        EnemyOgreBossLoader.LoadData();
        EnemyZombiesLoader.LoadData();
        PoliceLoader.LoadData();
        NonTaskNpcLoader.LoadData();
        NonTaskAnimalLoader.LoadData();
        NonTaskPermanentNpcLoader.LoadData();
        NonTaskNonPermanentNpcLoader.LoadData();
        MissionMainLoader.LoadData();
        MissionBranchLoader.LoadData();
        MissionArriveDesLoader.LoadData();
        MissionArriveSceneLoader.LoadData();
        MissionBringBackLoader.LoadData();
        MissionFindGoodsLoader.LoadData();
        MissionKillEnemyLoader.LoadData();
        MissionSmallGameLoader.LoadData();
        MissionAnimalLoader.LoadData();
        MissionNpcConfigLoader.LoadData();
        MissionSoundLoader.LoadData();
        // Cleared only after every load above has run.
        GameDataSave.FirstInstallGame = false;
    }

    public static void ReadInt(ref string name, ref int value)
    {
        value = PlayerPrefs.GetInt(name, value);
    }
    public static void SaveInt(ref string name, int value)
    {
        PlayerPrefs.SetInt(name, value);
    }

    public static void ReadBool(ref string name, ref bool value)
    {
        // A stored 1 reads as true and any other stored number as false; an absent key keeps the
        // given value.
        value = PlayerPrefs.GetInt(name, value ? 1 : 0) == 1;
    }
    public static void SaveBool(ref string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }

    public static void ReadString(ref string name, ref string value)
    {
        value = PlayerPrefs.GetString(name, value);
    }
    public static void SaveString(ref string name, ref string value)
    {
        PlayerPrefs.SetString(name, value);
    }

    public static void ReadVector3(ref string name, ref Vector3 value)
    {
        // A vector is stored as three float keys with the suffixes _x, _y and _z; each missing key
        // keeps that component.
        value = new Vector3(PlayerPrefs.GetFloat(name + "_x", value.x), PlayerPrefs.GetFloat(name + "_y", value.y), PlayerPrefs.GetFloat(name + "_z", value.z));
    }
    public static void SaveVector3(ref string name, Vector3 value)
    {
        PlayerPrefs.SetFloat(name + "_x", value.x);
        PlayerPrefs.SetFloat(name + "_y", value.y);
        PlayerPrefs.SetFloat(name + "_z", value.z);
    }

    public static void RefreshData()
    {
        PlayerPrefs.Save();
    }
}
