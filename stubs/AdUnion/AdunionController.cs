// Stands in for the AdUnion SDK's controller of its small picture ads: they are shown nowhere.
public class AdunionController
{
    public static AdunionController Instance { get; } = new AdunionController();

    public void HiddenSmallPic() { }
}
