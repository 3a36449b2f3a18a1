/*
 * Shows an mm:ss count-down kept by FlexibleTimeRegulator; each frame rounds the seconds left up,
 * so 61.2 reads 01:02 and 0.4 reads 00:01.
 */
using UnityEngine;

/// <summary>
/// The mission's count-down on the HUD.
/// </summary>
public class UI_TimeLeft : MonoBehaviour
{
    public UILabel labelTimeLeft;

    private FlexibleTimeRegulator timeRegulator = new FlexibleTimeRegulator();

    public void SetTimeLeft(float time)
    {
        gameObject.SetActiveRecursively(true);
        timeRegulator.ResetPeriodTime(time);
        UpdateLabel();
    }

    public void Hide()
    {
        timeRegulator.DisableRegulator();
        gameObject.SetActiveRecursively(false);
    }

    void Update()
    {
        UpdateLabel();
    }

    void UpdateLabel()
    {
        int seconds = Mathf.CeilToInt(timeRegulator.GetLeftTime());
        labelTimeLeft.text = (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
    }
}
