/*
 * Gives a Player trigger box colliders for hits: a body box on Root sized by model type, and a
 * 0.3-unit head box on Neck when Neck exists. AddRegion reuses a child of the given name, so a
 * second call resizes the boxes instead of adding more, and each box takes its parent's layer.
 */
using UnityEngine;

// 受击区域: 按模型给人物挂身体和头部碰撞盒 (爆头用头部)
public static class GameRegion
{
	public static void SetColliderRegion(ModelBonesType modelType, Player player)
	{
		Vector3 body = new Vector3(0.6f, 1.4f, 0.5f);
		switch (modelType)
		{
		case ModelBonesType.Horse:
		case ModelBonesType.Bear:
			body = new Vector3(1.0f, 1.5f, 2.2f);
			break;
		case ModelBonesType.Deer:
		case ModelBonesType.Wolf:
		case ModelBonesType.Fox:
		case ModelBonesType.Cheetah:
			body = new Vector3(0.5f, 0.8f, 1.2f);
			break;
		case ModelBonesType.Ogre:
		case ModelBonesType.OgreBoss:
			body = new Vector3(1.2f, 2.2f, 1.0f);
			break;
		}
		// Centring at half height puts the box bottom at Root's origin; a Bear's height of 1.5
		// gives centre 0.75, spanning 0 to 1.5 locally.
		player.bodyBoxCollider = AddRegion(player.Root, "BodyRegion", new Vector3(0, body.y * 0.5f, 0), body);
		if (player.Neck != null)
			player.headBoxCollider = AddRegion(player.Neck, "HeadRegion", new Vector3(0, 0.15f, 0), Vector3.one * 0.3f);
	}

	static BoxCollider AddRegion(Transform parent, string name, Vector3 center, Vector3 size)
	{
		Transform region = parent.Find(name);
		if (region == null)
		{
			region = new GameObject(name).transform;
			region.parent = parent;
			region.localPosition = Vector3.zero;
			region.localRotation = Quaternion.identity;
			region.gameObject.AddComponent<BoxCollider>();
		}
		region.gameObject.layer = parent.gameObject.layer;
		BoxCollider box = region.GetComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = true;
		return box;
	}
}
