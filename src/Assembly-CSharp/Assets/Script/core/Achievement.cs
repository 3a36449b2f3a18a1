/// <summary>
/// Three states that take the int values 0, 1 and 2 in the order they are declared.
/// </summary>
public enum AchievementState : int
{
	NotFinish,
	CanReward,
	Complete
}
