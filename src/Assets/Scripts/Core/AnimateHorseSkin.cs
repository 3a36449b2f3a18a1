/*
 * Lazy singleton; ChangeToBattleSkin renames the shared material of every skinned mesh renderer
 * under the model to horse_battle, and every other object sharing that material sees the new name
 * too.
 */
using UnityEngine;

// 马换成战斗皮肤
public class AnimateHorseSkin
{
	private static AnimateHorseSkin instance;
	public static AnimateHorseSkin GetInstance()
	{
		if (instance == null)
			instance = new AnimateHorseSkin();
		return instance;
	}

	public void ChangeToBattleSkin(GameObject model)
	{
		foreach (SkinnedMeshRenderer render in model.GetComponentsInChildren<SkinnedMeshRenderer>())
			render.sharedMaterial.name = "horse_battle";
	}
}
