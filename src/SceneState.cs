// ForUI first: the game starts in it
public enum SceneState
{
	/// <summary>
	/// ForUI is value 0, so an unset SceneState reads as ForUI.
	/// </summary>
	ForUI,
	ForFighting,
	InScene,
}
