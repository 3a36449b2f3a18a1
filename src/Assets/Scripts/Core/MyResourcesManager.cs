/*
 * Loads a CustomGun texture from Resources by name; null if it is absent.
 */
using UnityEngine;

// 自定义武器贴图的加载
public static class MyResourcesManager
{
	public static Texture LoadCustomGunTexture(string name)
	{
		return (Texture)Resources.Load("Textures/CustomGun/" + name, typeof(Texture));
	}
}
