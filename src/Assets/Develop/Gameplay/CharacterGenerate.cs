/*
 * A lazily created singleton that loads prefabs from Resources into a cache keyed by path, then
 * instantiates characters, horses, guns and knives from them. A config string is a prefab path,
 * optionally followed by parts separated by '#'; PrefabPath keeps only the text before the first
 * '#'. The Generate* coroutines wait one frame and then fill the cache, and the *Ready checks look
 * the path up in it. Get* and Create instantiate, loading synchronously if the prefab is not
 * cached yet. GenerateCharacterModel chains these steps: load, instantiate, move the children
 * under parent, destroy the empty shell, then initialise the parent's Player according to its bone
 * type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 人物/马/枪/刀模型的加载与生成. 配置串 = 预制体路径 [#贴图名...]
public class CharacterGenerate
{
	/// <summary>
	/// Created on the first GetInstance call and then kept in a static field, so the prefab cache
	/// lasts for the whole run.
	/// </summary>
	private static CharacterGenerate instance;
	public static CharacterGenerate GetInstance()
	{
		if (instance == null)
			instance = new CharacterGenerate();
		return instance;
	}

	public const string CharacterDir = "Characters/";
	public const string WeaponDir = "Weapons/";
	private Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	// 牛仔: 头/身/裤 衣服编号
	public static string GetCowBoyConfig(int headID, int bodyID, int pantID)
	{
		// Each id indexes MyString.CowboyClothesName, giving "Characters/Cowboy#head#body#pants".
		// Those four parts are what trigger the clothes step in GetCommonCharacter.
		return CharacterDir + "Cowboy#" + MyString.CowboyClothesName[headID] + "#"
			+ MyString.CowboyClothesName[bodyID] + "#" + MyString.CowboyClothesName[pantID];
	}

	public static string GetCommonCharacterConfig(AnimalType animalType)
	{
		return CharacterDir + ModelTypeConvert.ConvertAnimal2ModelBoneType(animalType) + "#" + animalType;
	}

	public static string GetHorseConfig(object horseSkin)
	{
		return CharacterDir + "Horse#" + horseSkin;
	}

	public static string GetGunResourceName(int gunID)
	{
		return MyString.GunName[GunLoader.GetGunOriData(gunID).gun_src_index];
	}

	static string PrefabPath(string config)
	{
		int index = config.IndexOf('#');
		// Example: "Characters/Horse#X" gives "Characters/Horse"; a string with no '#' is returned
		// unchanged.
		return index < 0 ? config : config.Substring(0, index);
	}

	// 同步加载预制体到缓存
	public void LoadCommonCharacter(string config)
	{
		Load(PrefabPath(config));
	}

	void Load(string path)
	{
		// A cached null (a path Resources.Load did not find) is loaded again on the next call.
		if (!prefabs.ContainsKey(path) || prefabs[path] == null)
			prefabs[path] = Resources.Load(path) as GameObject;
	}

	IEnumerator LoadAsync(string path)
	{
		// Waits one frame first; the load itself is still synchronous and runs when the coroutine
		// resumes.
		yield return null;
		Load(path);
	}

	GameObject Create(string path, string name)
	{
		Load(path);
		// Unity's Instantiate throws on a null original, so the prefab at path has to exist.
		GameObject go = Object.Instantiate(prefabs[path]) as GameObject;
		go.name = name;
		return go;
	}

	public IEnumerator GenerateCommonCharacter(string config) { return LoadAsync(PrefabPath(config)); }
	public IEnumerator GenerateGuns(string gunName) { return LoadAsync(WeaponDir + gunName); }
	public IEnumerator GenerateKnifes(string knifeName) { return LoadAsync(WeaponDir + knifeName); }
	public IEnumerator GenerateHorse() { return LoadAsync(CharacterDir + "Horse"); }

	/// <summary>
	/// Ready only means Load has put the path's key into the cache.
	/// </summary>
	public bool CommonCharacterReady(string config) { return prefabs.ContainsKey(PrefabPath(config)); }
	public bool GunReady(string gunName) { return prefabs.ContainsKey(WeaponDir + gunName); }
	public bool KnifeReady(string knifeName) { return prefabs.ContainsKey(WeaponDir + knifeName); }
	public bool HorseReady() { return prefabs.ContainsKey(CharacterDir + "Horse"); }

	// 生成人物并穿上配置中的衣服
	public GameObject GetCommonCharacter(string config, AnimalType animalType)
	{
		// The instance is named after the whole config string, not just the prefab path.
		GameObject go = Create(PrefabPath(config), config);
		string[] parts = config.Split('#');
		// Only a four-part config, such as the one from GetCowBoyConfig, dresses the model.
		// GetCommonCharacterConfig yields two parts and skips this step.
		if (parts.Length == 4)
		{
			SetClothes(go, ClothesType.Head, parts[1]);
			SetClothes(go, ClothesType.Body, parts[2]);
			SetClothes(go, ClothesType.Pants, parts[3]);
		}
		return go;
	}

	public GameObject GetGunGO(string gunName) { return Create(WeaponDir + gunName, gunName); }
	public GameObject GetKnifeGO(string knifeName) { return Create(WeaponDir + knifeName, knifeName); }

	public GameObject GetHorseGO(string config)
	{
		// Every horse comes from the single Characters/Horse prefab; the skin part of config only
		// renames materials.
		GameObject horse = Create(CharacterDir + "Horse", config);
		ChangeHorseMaterial(horse, config);
		return horse;
	}

	// 马的皮肤: 所有蒙皮材质换成配置中的
	public void ChangeHorseMaterial(GameObject horse, string config, object texture = null)
	{
		// This is the text after the first '#'. With no '#', IndexOf returns -1, so the whole
		// config is used.
		string skin = config.Substring(config.IndexOf('#') + 1);
		foreach (SkinnedMeshRenderer render in horse.GetComponentsInChildren<SkinnedMeshRenderer>())
			render.material.name = skin;
		horse.name = config;
	}

	static void SetClothes(GameObject character, ClothesType type, string clothes)
	{
		// The part is looked up by the ClothesType name (Head, Body or Pants); when it is not
		// found, the step is skipped.
		Transform part = ModelTypeConvert.GetChildTransform(character, type.ToString());
		if (part != null)
			part.GetComponent<SkinnedMeshRenderer>().material.name = clothes;
	}

	// 换衣服
	public IEnumerator GenerateClothes(GameObject character, ClothesType type, string clothes, LayerMask layer, object texture)
	{
		yield return null;
		SetClothes(character, type, clothes);
		Transform part = ModelTypeConvert.GetChildTransform(character, type.ToString());
		if (part != null)
			part.gameObject.layer = layer.value;
	}

	public static ModelConfigData GetAnimalModel(ModelBonesType modelType)
	{
		ModelConfigData data = new ModelConfigData();
		data.modelBonesType = modelType;
		return data;
	}

	// 在 parent (带 Player) 上生成该模型类型的人物: 模型的骨骼/挂点直接挂到 parent 下, 并初始化 Player
	public IEnumerator GenerateCharacterModel(GameObject parent, ModelConfigData modelData, ClothesOriData clothes, PlayerType playerType)
	{
		ModelBonesType type = modelData.modelBonesType;
		// The config is only the path Characters/<type>, with no '#', so GetCommonCharacter
		// applies no clothes.
		string config = CharacterDir + type;
		yield return GenerateCommonCharacter(config);
		GameObject go = GetCommonCharacter(config, AnimalType.All);
		// Children are moved one at a time until none remain; bones and mount points then sit
		// directly under parent, and the emptied instance is destroyed.
		while (go.transform.childCount > 0)
			go.transform.GetChild(0).parent = parent.transform;
		Object.Destroy(go);
		Player player = parent.GetComponent<Player>();
		switch (type)
		{
		// Deer through Cheetah as listed become Animal, both ogre types become Ogre, Zombies stays
		// Zombies, and every other type becomes EnemyNPC.
		case ModelBonesType.Deer: case ModelBonesType.Wolf: case ModelBonesType.Fox: case ModelBonesType.Bear: case ModelBonesType.Cheetah:
			player.InitPlayer(PlayerBaseType.Animal);
			break;
		case ModelBonesType.Ogre: case ModelBonesType.OgreBoss:
			player.InitPlayer(PlayerBaseType.Ogre);
			break;
		case ModelBonesType.Zombies:
			player.InitPlayer(PlayerBaseType.Zombies);
			break;
		default:
			player.InitPlayer(PlayerBaseType.EnemyNPC);
			break;
		}
		// This runs only after the children have been moved under parent, whose transform it
		// receives.
		player.SetPlayerBones(parent.transform, type);
		player.m_player.m_dPlayerBaseData.m_dProperty.modelType = type;
	}

	// 在 parent 下生成普通人物/动物模型
	public IEnumerator GenerateCommonAnimalSkin(Transform parent, string config)
	{
		yield return GenerateCommonCharacter(config);
		// Unlike GenerateCharacterModel, the instance is kept whole and placed at the parent's
		// local origin.
		GameObject go = GetCommonCharacter(config, AnimalType.All);
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
	}
}
