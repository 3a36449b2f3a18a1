// 按模型类型给出骨骼参数 (身体离地高度)
public class BoneFinder
{
	public ModelBonesType modelType;

	public BoneFinder(ModelBonesType _modelType)
	{
		modelType = _modelType;
	}

	/// <summary>
	/// 0.4 for Bear, Cheetah, Wolf, Deer and Fox; 1.0 for Horse; 1.2 for Ogre and OgreBoss; 0.5 for
	/// every other type.
	/// </summary>
	public float GetBodyHeight()
	{
		switch (modelType)
		{
		case ModelBonesType.Horse: return 1.0f;
		case ModelBonesType.Ogre:
		case ModelBonesType.OgreBoss: return 1.2f;
		case ModelBonesType.Bear:
		case ModelBonesType.Cheetah:
		case ModelBonesType.Wolf:
		case ModelBonesType.Deer:
		case ModelBonesType.Fox: return 0.4f;
		default: return 0.5f;
		}
	}
}
