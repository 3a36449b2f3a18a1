/// <summary>
/// One collectable table row: its scene, world position and a hidden value.
/// </summary>
public class CollectableOriData
{
	public int ID;
	public GameScenes gameScene;
	public float Pos_X;
	public float Pos_Y;
	public float Pos_Z;
	public int hidden;
}
