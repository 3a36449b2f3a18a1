/// <summary>
/// Carries the arguments for opening a mission-related window: which window to show, which window
/// opened it, the mission type and ID, and whether a shop opened it. The copy constructor
/// duplicates every field, while the four-argument constructor leaves IsShopCallMe false.
/// </summary>
public class UIMissionRelatePara
{
	public MissionRelateWindows showWhich;
	public UIWindows whichCallMe;
	public MissionUnlockType missionType;
	public int missionID;
	public bool IsShopCallMe = false;
	public UIMissionRelatePara()
	{
	}
	
	public UIMissionRelatePara(UIMissionRelatePara copy)
	{
		showWhich = copy.showWhich;
		whichCallMe = copy.whichCallMe;
		missionType = copy.missionType;
		missionID = copy.missionID;
		IsShopCallMe = copy.IsShopCallMe;
	}
	
	public UIMissionRelatePara(MissionRelateWindows _windows, UIWindows _whichCall, MissionUnlockType _missionType=MissionUnlockType.Main,int _missionID=0)
	{
		showWhich=_windows;
		whichCallMe=_whichCall;
		missionType=_missionType;
		missionID=_missionID;
	}
}
