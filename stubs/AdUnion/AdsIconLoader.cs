using System.Collections.Generic;
using UnityEngine;

// Stands in for the AdUnion SDK's ad-icon loader: it caches the icons it downloads, per kind of ad. Nothing is downloaded here, so each cache stays empty.
public class AdsIconLoader
{
    public static AdsIconLoader Instance { get; } = new AdsIconLoader();

    public int preIconPos = -1;

    Dictionary<AdUnionType, List<Texture2D>> cache = new Dictionary<AdUnionType, List<Texture2D>>();

    public List<Texture2D> GetCacheIconTextrue(AdUnionType type)
    {
        List<Texture2D> icons;
        if (!cache.TryGetValue(type, out icons))
        {
            icons = new List<Texture2D>();
            cache[type] = icons;
        }
        return icons;
    }
}
