using UnityEngine;

// Stands in for the AdUnion SDK's ad-icon view: icons are shown nowhere.
public class HTTPTexture
{
    public static HTTPTexture Instance { get; } = new HTTPTexture();

    public void UpdateAd_icon(Texture2D icon) { }
}
