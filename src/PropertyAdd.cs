/// <summary>
/// Holds six bonus values, two ints and four floats; ClearAllData sets every one of them back to
/// zero.
/// </summary>
public class PropertyAdd
{
    public int HpIncrease;
    public int FreeContinueTimes;
    public float AllDamageUp;
    public float defence;
    public float GetMoreGold;
    public float MoveSpeedUp;

    public void ClearAllData()
    {
        HpIncrease = 0;
        FreeContinueTimes = 0;
        AllDamageUp = 0;
        defence = 0;
        GetMoreGold = 0;
        MoveSpeedUp = 0;
    }
}
