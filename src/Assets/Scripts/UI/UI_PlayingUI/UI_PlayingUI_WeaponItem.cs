/*
 * Holds one weapon slot's ID and type, picks its icon by type, and forwards click listeners to its
 * MyOnClick.
 */
using UnityEngine;

public class UI_PlayingUI_WeaponItem : MonoBehaviour
{
	public UISprite uiSprite;
	public MyOnClick MyOnclick;
	
	public int ID;
	public WeaponType weaponType;
	
	public void SetSprite(int _ID, WeaponType _weaponType)
	{
		ID = _ID;
		weaponType = _weaponType;
		
		// A negative ID gives the type's default icon. Knife icons come after all gun entries, so
		// 5 gun kinds and knife_src_index 2 give entry 7. Gun icons use integer division, so IDs
		// 22 to 32 share entry 2. Other types keep the old sprite.
		switch (weaponType)
		{
		case WeaponType.Knife:
			if (_ID >= 0)
				uiSprite.spriteName = MyString.UIPlayingWeaponName[(GunLoader.GetGunKindIDs().Count) + KnifeLoader.GetKnifeOriData(_ID).knife_src_index];
			else
				uiSprite.spriteName = "Icon_knige";
			break;
			
		case WeaponType.Gun_Short:
			if (_ID >= 0)
				uiSprite.spriteName = MyString.UIPlayingWeaponName[_ID / 11];
			else
				uiSprite.spriteName = "Icon_Pistol";
			break;
			
		case WeaponType.Gun_Long:
			if (_ID >= 0)
				uiSprite.spriteName = MyString.UIPlayingWeaponName[(_ID) / 11];
			else
				uiSprite.spriteName = "Icon_Shotgun";
			break;
		}
	}
	
	public void SetOnClickListener(MyOnClick.OnClickedListener listener)
	{
		MyOnclick.SetOnClickedListener(listener);
	}
}
