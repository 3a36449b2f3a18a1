/*
 * Lazy singleton; ChangeToBattleSkin renames the shared material of every skinned mesh renderer
 * under the model to bear_battle, and every other object sharing that material sees the new name
 * too.
 */
using UnityEngine;

// 熊换成战斗皮肤
public class AnimateBeerSkin
{
	private static AnimateBeerSkin instance;
	public static AnimateBeerSkin GetInstance()
	{
		if (instance == null)
			instance = new AnimateBeerSkin();
		return instance;
	}

	public void ChangeToBattleSkin(GameObject model)
	{
		foreach (SkinnedMeshRenderer render in model.GetComponentsInChildren<SkinnedMeshRenderer>())
			render.sharedMaterial.name = "bear_battle";
	}
}
