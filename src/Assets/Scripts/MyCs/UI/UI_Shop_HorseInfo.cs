/*
 * Shop panel that fills four labels from a horse's data row. Show activates the panel and then
 * fills it; UpdateState refills it without changing visibility; Hide deactivates it. Numbers
 * appear in default ToString form.
 */
using UnityEngine;

// 商店中马的属性
public class UI_Shop_HorseInfo : MonoBehaviour
{
    public UILabel labelName;
    public UILabel labelBlood;
    public UILabel labelSpeed;
    public UILabel labelSprint;

    public void Show(int horseID)
    {
        gameObject.SetActiveRecursively(true);
        UpdateState(horseID);
    }

    public void UpdateState(int horseID)
    {
        HorseOriData horse = HorseLoader.GetHorseOriDataID(horseID);
        labelName.text = horse.name;
        labelBlood.text = horse.blood.ToString();
        labelSpeed.text = horse.max_run_speed.ToString();
        labelSprint.text = horse.max_run_time.ToString();
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }
}
