/// <summary>
/// Holds a character's leg height, the height SCDamageCollider uses to place its trigger.
/// </summary>
public class CharactorConfigData
{
	public float legHeight;

	public CharactorConfigData(float _legHeight)
	{
		legHeight = _legHeight;
	}
}
