/*
 * Lazy singleton that turns an NPC or police ID into a look and creates character models.
 * GetNpcData derives style, hair and skin from remainders of the ID, and GetPoliceData reuses it.
 * The InstantiateObject overloads build an NPC# path under CharacterGenerate.CharacterDir, load it
 * and fetch a Villager01 character. The shader helpers find materials by name, and
 * SetSkinMeshRenderer sets that name to the SkinType name.
 */
using UnityEngine;

// NPC/警察的外观 (颜色, 款式) 与模型生成
public class ModelType
{
	private static ModelType instance;
	public static ModelType GetInstance()
	{
		if (instance == null)
			instance = new ModelType();
		return instance;
	}

	// 外观由ID决定: 款式, 发色, 皮肤
	public MyColorData GetNpcData(int ID)
	{
		MyColorData data = new MyColorData();
		// ID 7 gives style 3, hair 1 and skin_type 1; a negative ID gives negative remainders.
		data.style = ID % 4;
		data.hair = ID % 3;
		data.skin_type = ID % 3;
		return data;
	}

	public MyColorData GetPoliceData(int ID)
	{
		return GetNpcData(ID);
	}

	public EnemyNpcOriData GetEnemyNpcOriData(int ID)
	{
		return EnemyNpcLoader.GetEnemyNpcOriData(ID);
	}

	public GameObject InstantiateObject(SkinType skinType)
	{
		GameObject go = Create("npc_" + skinType);
		SetSkinMeshRenderer(go, skinType);
		return go;
	}

	public GameObject InstantiateObject(MyColorData color)
	{
		return Create("npc_style" + color.style);
	}

	GameObject Create(string config)
	{
		string path = CharacterGenerate.CharacterDir + "NPC#" + config;
		CharacterGenerate.GetInstance().LoadCommonCharacter(path);
		return CharacterGenerate.GetInstance().GetCommonCharacter(path, AnimalType.Villager01);
	}

	public void SetSkinMeshRenderer(GameObject go, SkinType skinType)
	{
		foreach (SkinnedMeshRenderer render in go.GetComponentsInChildren<SkinnedMeshRenderer>())
			render.sharedMaterial.name = skinType.ToString();
	}

	// 帽子描边
	public void ShaderReplace(GameObject go, SkinType skinType)
	{
		foreach (SkinnedMeshRenderer render in go.GetComponentsInChildren<SkinnedMeshRenderer>())
		{
			if (render.sharedMaterial.name == skinType.ToString())
				render.sharedMaterial.shader = Shader.Find("Outlined/Diffuse");
		}
	}

	public void NormalShaderRenew(GameObject go, SkinType skinType, Color color)
	{
		foreach (SkinnedMeshRenderer render in go.GetComponentsInChildren<SkinnedMeshRenderer>())
		{
			if (render.sharedMaterial.name == skinType.ToString())
				render.sharedMaterial.color = color;
		}
	}
}
