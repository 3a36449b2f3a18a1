// 普通NPC的模型路径
public class AnimateNpcSkin
{
	private static AnimateNpcSkin instance;
	public static AnimateNpcSkin GetInstance()
	{
		if (instance == null)
			instance = new AnimateNpcSkin();
		return instance;
	}

	public string InitEnemyNpcTexture(MyColorData color)
	{
		// Built from style and skin_type: style 3 with skin_type 1 gives Characters/NPC#npc_3_1.
		return "Characters/NPC#npc_" + color.style + "_" + color.skin_type;
	}
}
