/*
 * Shows one reward slot: Show activates it, picks the sprite for the goods type and writes the
 * amount with an x prefix, so 5 becomes "x5", and Hide deactivates it.
 */
using UnityEngine;

public class UI_MissionRewardItem : MonoBehaviour
{
    public UISprite spriteReward;
    public UILabel labelRewardNum;

    public UI_MissionRewardItem()
    {
    }

    public void Show(DropGoodsType goodType, int Num)
    {
        Debug.Log("+++ UI_MissionRewardItem.Show()");

        gameObject.SetActiveRecursively(true);
        spriteReward.spriteName = MyString.GetDropItemUIName(goodType);
        labelRewardNum.text = "x" + Num.ToString();
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }
}
