// 掩体的类型
public enum ShelterType
{
}
