// 商店的新手引导步骤
public enum UIShopTutorialStep
{
    /// <summary>
    /// The first value, so a new step field starts here.
    /// </summary>
    Step_WaitingClickWeapon,
    Step_ScrollWeapon,
    Step_WaitingClickBack,
    Step_Recover
}
