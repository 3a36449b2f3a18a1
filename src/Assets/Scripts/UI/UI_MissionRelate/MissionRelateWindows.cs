/// <summary>
/// Kinds of mission popup windows: accept, success, failure with retry choices, and give up.
/// </summary>
public enum MissionRelateWindows
{
	MissionAccept,
	MissionSuccess,
	MissionFailed_Retry,
	MissionFailed_RetryContinue,
	MissionGiveUp,
}
