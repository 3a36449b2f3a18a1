/*
 * Holds one offer cell. Show records the offer ID, which the offer window uses to map the centered
 * cell back to its data. It picks sprite 1, 2 or 3 for IDs 0 to 2 and leaves the prefab's sprite
 * for any other ID.
 */
using UnityEngine;

public class UI_SpecialOffer_Item : MonoBehaviour {

    public UISprite spritFront;
    public int ID;

    public void Show(int _ID)
    {
        ID = _ID;
        switch (ID)
        {
            case 0:
                spritFront.spriteName = "1";
                break;
            case 1:
                spritFront.spriteName = "2";
                break;
            case 2:
                spritFront.spriteName = "3";
                break;
            default:
                break;
        }
    }
}
