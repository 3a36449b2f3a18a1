/// <summary>
/// Labels the kinds of characters and creatures, such as horses, NPCs and zombies.
/// </summary>
public enum PlayerBaseType
{
	Cowboy,
	Horse,
	Animal,
	EnemyNPC,
	MissionPerson,
	NonPermanentNpc,
	Ogre,
	Zombies,
}
