/// <summary>
/// Two camera orbit cases: running on foot or on horseback.
/// </summary>
public enum CameraTBOrbitPos
{
	RunWithoutHorse,
	RunWithHorse,
}
