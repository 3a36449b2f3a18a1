/*
 * Lazy singleton; ChangeToBattleSkin renames the shared material of every skinned mesh renderer
 * under the model to cheetah_battle, and every other object sharing that material sees the new
 * name too.
 */
using UnityEngine;

// 豹子换成战斗皮肤
public class AnimateCheetahSkin
{
	private static AnimateCheetahSkin instance;
	public static AnimateCheetahSkin GetInstance()
	{
		if (instance == null)
			instance = new AnimateCheetahSkin();
		return instance;
	}

	public void ChangeToBattleSkin(GameObject model)
	{
		foreach (SkinnedMeshRenderer render in model.GetComponentsInChildren<SkinnedMeshRenderer>())
			render.sharedMaterial.name = "cheetah_battle";
	}
}
