// 枪的类型（与枪表的 gun_type 数值一致）
public enum ShopGunType
{
    Right,
    BothHand,
    GetUp,
    Pump
}
