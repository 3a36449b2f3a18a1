/*
 * Shows one shop pack and relays its buy click to the owning UI_Store. Init must run before any
 * click, since it stores the parent and the position that BuyClicked converts into a billing
 * index. UpdateSprite redraws the pack from the MyString tables for the chosen currency.
 */
using UnityEngine;

public class UI_Store_Item : MonoBehaviour {

    public UIButton buttonBuy;

    public UISprite spriteMoney;

    public UILabel labelMoney;
    public UILabel labelCoin;
    public UISprite spriteAdFree;

    UI_Store uiStore;
    int index;

    public void Init(UI_Store uiParent, int _index)
    {
        uiStore = uiParent;
        index = _index;

        // The ad-free marker is optional, so it is hidden only when assigned.
        if(spriteAdFree != null)
        {
            spriteAdFree.gameObject.SetActiveRecursively(false);
        }
    }

    void Start()
    {
        UIEventListener.Get(buttonBuy.gameObject).onClick = ButtonOnClicked;
    }

    public void EnableButtons()
    {
        buttonBuy.enabled = true;
    }
    public void DisableButtons()
    {
        buttonBuy.enabled = false;
    }
    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonBuy.gameObject)
        {

            uiStore.BuyClicked(index);
        }
    }

    /// <summary>
    /// The parameter index shadows the field; UI_Store passes the same position to both, and it
    /// must lie within the MyString tables. The cost label gets the yuan unit appended, and
    /// MakePixelPerfect resizes the sprite to the new image.
    /// </summary>
    public void UpdateSprite(PriceType window, int index)
    {
        switch (window)
        {
            case PriceType.Gem:
            {
                spriteMoney.spriteName  = MyString.StoreGemListName[index];
                labelMoney.text = MyString.StoreGemCost[index] + "元";
                spriteMoney.MakePixelPerfect();
                labelCoin.text = MyString.StoreGemGet[index].ToString();
            }
            break;

            case PriceType.Gold:
            {
                 spriteMoney.spriteName   = MyString.StoreGoldListName[index];
                labelMoney.text = MyString.StoreGoldCost[index] + "元";
                spriteMoney.MakePixelPerfect();
                labelCoin.text = MyString.StoreGoldGet[index].ToString();
            }
            break;
        }
    }
}
