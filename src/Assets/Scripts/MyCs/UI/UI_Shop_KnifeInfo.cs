/*
 * Shop panel showing a knife's name and price, read fresh from the knife data on every Show.
 */
using UnityEngine;

// 商店中刀的信息
public class UI_Shop_KnifeInfo : MonoBehaviour
{
    public UILabel labelName;
    public UILabel labelPrice;

    public void Show(int knifeID)
    {
        gameObject.SetActiveRecursively(true);
        KnifeOriData knife = KnifeLoader.GetKnifeOriData(knifeID);
        labelName.text = knife.name;
        // A gem price above zero wins; otherwise the gold price is shown, even when it is 0.
        labelPrice.text = knife.price_gem > 0 ? knife.price_gem + " 钻石" : knife.price_gold + " 金币";
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }
}
