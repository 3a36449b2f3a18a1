using UnityEngine;

// 人物/马的模型预制体 (Characters/...): 头, 身体, 裤子三块蒙皮
public class CharacterModel : MonoBehaviour
{
	public SkinnedMeshRenderer Head;
	public SkinnedMeshRenderer Body;
	public SkinnedMeshRenderer Pants;
}
