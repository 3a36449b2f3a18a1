// Stands in for the AdUnion SDK's kinds of ad (used to ask AdsIconLoader for its cached icons).
public enum AdUnionType
{
    Screen,
}
