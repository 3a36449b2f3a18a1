/// <summary>
/// Kinds of currency a price can be paid in, gems or gold, plus Null.
/// </summary>
public enum PriceType
{
    Gem,
    Gold,
    Null,
}
