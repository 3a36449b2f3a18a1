/*
 * Keeps the shop preview's state in one lazily created instance. The click handlers record the
 * selected ID per slot or item kind, and SetModelType picks which kind is on show. GetModelTexture
 * hands out a single reused render texture labelled with that kind and ID until DestroyTexture
 * releases it.
 */
using UnityEngine;

// 商店的模型展示：记住正在展示的模型种类和各部位/物品的ID，渲染到一张贴图上
public class UI_Shop_Model
{
	private static UI_Shop_Model instance;

	private ShopModelType modelType = ShopModelType.Null;
	private int headID, bodyID, pantID;
	private int horseID, weaponID, boxID, supplyID;
	private WeaponType weaponType;
	private SupplyType supplyType;
	private RenderTexture modelTexture;

	public static UI_Shop_Model Instance {
		get {
			if (instance == null) {
				instance = new UI_Shop_Model();
			}
			return instance;
		}
	}

	public void SetModelType(ShopModelType type)
	{
		modelType = type;
	}

	public void ClothesChangeClicked(ClothesType type, int ID)
	{
		switch (type) {
		case ClothesType.Head:
			headID = ID;
			break;
		case ClothesType.Body:
			bodyID = ID;
			break;
		case ClothesType.Pants:
			pantID = ID;
			break;
		}
	}

	public int GetHeadID()
	{
		return headID;
	}

	public int GetBodyID()
	{
		return bodyID;
	}

	public int GetPantID()
	{
		return pantID;
	}

	public void HorseChangeClicked(int ID)
	{
		horseID = ID;
	}

	public void WeaponChangeClicked(WeaponType type, int ID)
	{
		weaponType = type;
		weaponID = ID;
	}

	public void SupplayChangeClicked(SupplyType type, int ID)
	{
		supplyType = type;
		supplyID = ID;
	}

	public void BoxChangeClicked(int ID)
	{
		boxID = ID;
	}

	public Texture GetModelTexture()
	{
		if (modelTexture == null) {
			modelTexture = new RenderTexture(512, 512, 16);
		}
		// The texture is renamed on every call, e.g. "Horse:3"; an unset type gives "Null:-1".
		modelTexture.name = modelType + ":" + GetShowingID();
		return modelTexture;
	}

	int GetShowingID()
	{
		switch (modelType) {
		case ShopModelType.Player:
			// A Player preview is named by the body ID only; the head and pants IDs are read
			// through their own getters.
			return bodyID;
		case ShopModelType.Horse:
			return horseID;
		case ShopModelType.Weapon:
			return weaponID;
		case ShopModelType.Box:
			return boxID;
		case ShopModelType.Supply:
			return supplyID;
		default:
			return -1;
		}
	}

	public void DestroyTexture()
	{
		if (modelTexture != null) {
			Object.Destroy(modelTexture);
		}
		// The field is set to null even when nothing was destroyed, so the next GetModelTexture
		// builds a new texture.
		modelTexture = null;
	}
}
