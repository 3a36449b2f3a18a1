/*
 * Shows the current and maximum count of one supply item, either a blood pack or a bullet type, in
 * two labels read from GameDataSave. Show keeps the type and ID, activates the panel and calls
 * UpdateState. UpdateState can also be called directly to refresh the counts.
 */
using UnityEngine;

public class UI_Shop_Supply : MonoBehaviour {

    public UILabel lCurNum;
    public UILabel lMaxNum;

    private int ID = 0;
    private SupplyType supplyType = SupplyType.Blood;

    public void Show(SupplyType _supplyType, int _ID)
    {
        supplyType = _supplyType;
        ID = _ID;
        gameObject.SetActiveRecursively(true);
        UpdateState(supplyType, ID);
    }

    public void UpdateState(SupplyType supplyType, int ID)
    {
        switch (supplyType)
        {
            case SupplyType.Blood:
                // ID 0 maps to the MinBlood counters and 1 to the MaxBlood counters; any other ID
                // leaves both labels unchanged.
                switch (ID)
                {
                    case 0:
                        lCurNum.text = GameDataSave.MinBloodCurNum.ToString();
                        lMaxNum.text = GameDataSave.MinBloodMaxNum.ToString();
                        break;
                    case 1:
                        lCurNum.text = GameDataSave.MaxBloodCurNum.ToString();
                        lMaxNum.text = GameDataSave.MaxBloodMaxNum.ToString();
                        break;
                }
                break;
            case SupplyType.Bullet:
                // For bullets, the ID selects a bullet record, and its bullet_type, not the ID,
                // picks which ammo counters are shown. A type outside the three cases leaves the
                // labels as they were.
                BulletOriData bulletOriData = BulletLoader.GetBulletOriData(ID);

                switch ((BulletType)bulletOriData.bullet_type)
                {
                    case BulletType.Rilfe:
                        lCurNum.text = GameDataSave.RilfeBullet.ToString();
                        lMaxNum.text = GameDataSave.RilfeBulletMax.ToString();
                        break;
                    case BulletType.Shotgun:
                        lCurNum.text = GameDataSave.ShotgunBullet.ToString();
                        lMaxNum.text = GameDataSave.ShotgunBulletMax.ToString();
                        break;
                    case BulletType.Pistol:
                        lCurNum.text = GameDataSave.PistolBullet.ToString();
                        lMaxNum.text = GameDataSave.PistolBulletMax.ToString();
                        break;
                }
                break;
        }
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }
}
