/*
 * Maps animal types to bone layouts by their enum names and finds or attaches to child transforms.
 * The name checks run in order before the switch, so a prefix or suffix match wins over any case
 * below it.
 */
using UnityEngine;

// 模型类型转换与骨骼查找
public static class ModelTypeConvert
{
	public static ModelBonesType ConvertAnimal2ModelBoneType(AnimalType type)
	{
		string name = type.ToString();
		// Horse is tested first, so a name that starts with Cowboy and ends with Horse maps to
		// Horse.
		if (name.StartsWith("Horse") || name.EndsWith("Horse") || type == AnimalType.At_YouQiangMa)
			return ModelBonesType.Horse;
		if (name.StartsWith("Cowboy"))
			return ModelBonesType.Cowboy;
		if (name.StartsWith("Zombies"))
			return ModelBonesType.Zombies;
		if (name.StartsWith("Wolf"))
			return ModelBonesType.Wolf;
		switch (type)
		{
		case AnimalType.Ogre: return ModelBonesType.Ogre;
		case AnimalType.OgreBoss: return ModelBonesType.OgreBoss;
		case AnimalType.Cheetah:
		case AnimalType.At_Cheetah: return ModelBonesType.Cheetah;
		case AnimalType.Bear:
		case AnimalType.At_Bear: return ModelBonesType.Bear;
		case AnimalType.Deer:
		case AnimalType.At_Deer: return ModelBonesType.Deer;
		case AnimalType.Fox: return ModelBonesType.Fox;
		case AnimalType.BrothelFemale:
		case AnimalType.Hooker:
		case AnimalType.MowDancer: return ModelBonesType.Lady;
		// Any type not matched by name or case falls back to the NPC layout.
		default: return ModelBonesType.NPC;
		}
	}

	// 在子节点中按名字查找 (深度优先)
	public static Transform GetChildTransform(GameObject root, string name)
	{
		// GetComponentsInChildren includes the root itself and skips inactive children, so a
		// matching root is returned and inactive bones are not found.
		foreach (Transform child in root.GetComponentsInChildren<Transform>())
		{
			if (child.name == name)
				return child;
		}
		return null;
	}

	public static void InitRightHandWeaponLinkBone(GameObject weapon, Player player)
	{
		// Snaps the weapon to the bone's origin and orientation; any placement offset has to live
		// in the weapon's own hierarchy.
		weapon.transform.parent = player.RightObject;
		weapon.transform.localPosition = Vector3.zero;
		weapon.transform.localRotation = Quaternion.identity;
	}

	public static void InitLeftHandWeaponLinkBone(GameObject weapon, Player player)
	{
		weapon.transform.parent = player.LeftObject;
		weapon.transform.localPosition = Vector3.zero;
		weapon.transform.localRotation = Quaternion.identity;
	}
}
