using UnityEngine;

/// <summary>
/// Scales its UI to the screen: the layout is made for 16:9, narrower screens shrink it to fit the width.
/// </summary>
public class ScreenAdaptorRoot : MonoBehaviour
{
    private const float DesignAspect = 16f / 9f;

    void Start()
    {
        Adjust();
    }

    public void Adjust()
    {
        float aspect = (float)Screen.width / Screen.height;
        transform.localScale = aspect < DesignAspect ? Vector3.one * (aspect / DesignAspect) : Vector3.one;
    }
}
