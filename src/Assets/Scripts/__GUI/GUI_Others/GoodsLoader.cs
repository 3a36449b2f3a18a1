/*
 * Static store of goods config keyed by ID, plus a mapping from each DropGoodsType to the
 * GameDataSave field that holds the player's count. GetDropGoodNumber and SetDropGoodNumber read
 * and write the same fields. GetGoodHasEnooughSpace checks the five capped kinds against their
 * saved capacities. LoadData clears the store before filling it, so a reload replaces every entry.
 */
using System.Collections.Generic;

public class GoodsLoader
{
	static Dictionary<int, GoodsOriData> datas = new Dictionary<int, GoodsOriData>();

	public static void LoadData()
	{
		datas.Clear();
		foreach (GoodsOriData ori in ParseData.Load<GoodsOriData>(MyString.GoodsDir))
			datas.Add(ori.ID, ori);
	}

	public static GoodsOriData GetGoodsOriData(int ID)
	{
		// An ID missing from the config throws KeyNotFoundException, while the DropGoodsType
		// overload returns null instead.
		return datas[ID];
	}

	public static GoodsOriData GetGoodsOriData(DropGoodsType goodType)
	{
		// Linear search over all goods. If several entries share a drop type, the first one found
		// wins.
		foreach (GoodsOriData ori in datas.Values)
		{
			if (ori.dropGoodsType == goodType)
				return ori;
		}
		return null;
	}

	// how many of the goods the player has
	public static int GetDropGoodNumber(DropGoodsType goodType)
	{
		switch (goodType)
		{
		// Small and big vials map to the Min and Max blood counts shown by the blood panel.
		case DropGoodsType.BloodVial:    return GameDataSave.MinBloodCurNum;
		case DropGoodsType.BigBloodVial: return GameDataSave.MaxBloodCurNum;
		case DropGoodsType.PistolAmmo:   return GameDataSave.PistolBullet;
		case DropGoodsType.ShotgunAmmo:  return GameDataSave.ShotgunBullet;
		case DropGoodsType.RifleAmmo:    return GameDataSave.RilfeBullet;
		case DropGoodsType.DeerSkin:     return GameDataSave.AniSkinDeer;
		case DropGoodsType.CheetahSkin:  return GameDataSave.AniSkinCheetah;
		case DropGoodsType.BearSkin:     return GameDataSave.AniSkinBeer;
		case DropGoodsType.WolfSkin:     return GameDataSave.AniSkinWolf;
		case DropGoodsType.FoxSkin:      return GameDataSave.AniSkinFox;
		case DropGoodsType.GunPart1:     return GameDataSave.GunPart1;
		case DropGoodsType.GunPart2:     return GameDataSave.GunPart2;
		case DropGoodsType.GunPart3:     return GameDataSave.GunPart3;
		case DropGoodsType.GunPart4:     return GameDataSave.GunPart4;
		// WHISKY is counted in the collectable bottle field.
		case DropGoodsType.WHISKY:       return GameDataSave.CollectableBottle;
		case DropGoodsType.Gold:         return GameDataSave.Gold;
		case DropGoodsType.Diamond:      return GameDataSave.Gem;
		}
		// Reached only for a value outside the enum, which reads as zero.
		return 0;
	}

	public static void SetDropGoodNumber(DropGoodsType goodType, int number)
	{
		// The number replaces the count as given; no capacity or sign check is made here.
		switch (goodType)
		{
		case DropGoodsType.BloodVial:    GameDataSave.MinBloodCurNum = number; break;
		case DropGoodsType.BigBloodVial: GameDataSave.MaxBloodCurNum = number; break;
		case DropGoodsType.PistolAmmo:   GameDataSave.PistolBullet = number; break;
		case DropGoodsType.ShotgunAmmo:  GameDataSave.ShotgunBullet = number; break;
		case DropGoodsType.RifleAmmo:    GameDataSave.RilfeBullet = number; break;
		case DropGoodsType.DeerSkin:     GameDataSave.AniSkinDeer = number; break;
		case DropGoodsType.CheetahSkin:  GameDataSave.AniSkinCheetah = number; break;
		case DropGoodsType.BearSkin:     GameDataSave.AniSkinBeer = number; break;
		case DropGoodsType.WolfSkin:     GameDataSave.AniSkinWolf = number; break;
		case DropGoodsType.FoxSkin:      GameDataSave.AniSkinFox = number; break;
		case DropGoodsType.GunPart1:     GameDataSave.GunPart1 = number; break;
		case DropGoodsType.GunPart2:     GameDataSave.GunPart2 = number; break;
		case DropGoodsType.GunPart3:     GameDataSave.GunPart3 = number; break;
		case DropGoodsType.GunPart4:     GameDataSave.GunPart4 = number; break;
		case DropGoodsType.WHISKY:       GameDataSave.CollectableBottle = number; break;
		case DropGoodsType.Gold:         GameDataSave.Gold = number; break;
		case DropGoodsType.Diamond:      GameDataSave.Gem = number; break;
		}
	}

	// vials and ammo are limited by the pack's capacity, the rest is not
	public static bool GetGoodHasEnooughSpace(DropGoodsType goodType, int number)
	{
		switch (goodType)
		{
		// There is space when the count after adding fits the capacity: with 4 of 5 small vials,
		// adding 1 fits and adding 2 does not.
		case DropGoodsType.BloodVial:    return GameDataSave.MinBloodCurNum + number <= GameDataSave.MinBloodMaxNum;
		case DropGoodsType.BigBloodVial: return GameDataSave.MaxBloodCurNum + number <= GameDataSave.MaxBloodMaxNum;
		case DropGoodsType.PistolAmmo:   return GameDataSave.PistolBullet + number <= GameDataSave.PistolBulletMax;
		case DropGoodsType.ShotgunAmmo:  return GameDataSave.ShotgunBullet + number <= GameDataSave.ShotgunBulletMax;
		case DropGoodsType.RifleAmmo:    return GameDataSave.RilfeBullet + number <= GameDataSave.RilfeBulletMax;
		}
		// Skins, gun parts, bottles, gold and gems have no cap here, so any number fits.
		return true;
	}
}
