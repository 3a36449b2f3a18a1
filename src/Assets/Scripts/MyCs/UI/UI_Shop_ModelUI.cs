/*
 * Puts a given texture on one UITexture and shows it; Hide deactivates the panel but leaves the
 * texture set.
 */
using UnityEngine;

// 显示一张模型（或五芒星）贴图
public class UI_Shop_ModelUI : MonoBehaviour
{
    public UITexture uiTexture;

    public void Show(Texture texture)
    {
        gameObject.SetActiveRecursively(true);
        uiTexture.mainTexture = texture;
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }
}
