// as the saved CurrentSceneID
public enum GameScenes
{
	/// <summary>
	/// Values are stored by position, so reordering changes which scene a saved ID loads.
	/// </summary>
	NoviceVillage,
	Bar,
	Canyon,
	Cell,
	Cemetery,
	Forest,
	Mine,
	ForMinYUI,
	Null,
}
