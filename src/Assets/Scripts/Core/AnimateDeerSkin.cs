/*
 * Lazy singleton; ChangeToBattleSkin renames the shared material of every skinned mesh renderer
 * under the model to deer_battle, and every other object sharing that material sees the new name
 * too.
 */
using UnityEngine;

// 鹿换成战斗皮肤
public class AnimateDeerSkin
{
	private static AnimateDeerSkin instance;
	public static AnimateDeerSkin GetInstance()
	{
		if (instance == null)
			instance = new AnimateDeerSkin();
		return instance;
	}

	public void ChangeToBattleSkin(GameObject model)
	{
		foreach (SkinnedMeshRenderer render in model.GetComponentsInChildren<SkinnedMeshRenderer>())
			render.sharedMaterial.name = "deer_battle";
	}
}
