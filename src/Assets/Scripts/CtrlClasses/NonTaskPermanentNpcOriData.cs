/// <summary>
/// One permanent non-task NPC: its animal kind and row, scene, spot, and tasking flag.
/// </summary>
public class NonTaskPermanentNpcOriData
{
	public int ID;
	public AnimalType animalType;
	public int animal_ID;
	public GameScenes appearScene;
	public ScenePosType appearPosType;
	public bool appearWhenTasking;
}
