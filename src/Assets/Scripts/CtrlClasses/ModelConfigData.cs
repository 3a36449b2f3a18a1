/// <summary>
/// Carries only the bone layout type of a model.
/// </summary>
public class ModelConfigData
{
	public ModelBonesType modelBonesType;
}
