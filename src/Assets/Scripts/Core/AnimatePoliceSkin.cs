// 警察的模型路径
public class AnimatePoliceSkin
{
	private static AnimatePoliceSkin instance;
	public static AnimatePoliceSkin GetInstance()
	{
		if (instance == null)
			instance = new AnimatePoliceSkin();
		return instance;
	}

	public string InitPoliceTexture(int style)
	{
		// Only the style varies the path: style 2 gives Characters/Police#police_2.
		return "Characters/Police#police_" + style;
	}
}
