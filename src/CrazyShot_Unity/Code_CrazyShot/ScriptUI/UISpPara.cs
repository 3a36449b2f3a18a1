/// <summary>
/// Carries which practice sub-window UI_ShootPractice.Show opens and which window called it.
/// </summary>
public class UISpPara
{
	public ShootPracticeWindows showWhich;
	public UIWindows whichCallMe;

	public UISpPara()
	{
	}

	public UISpPara(ShootPracticeWindows _windows, UIWindows _whichCall)
	{
		showWhich = _windows;
		whichCallMe = _whichCall;
	}
}
