/*
 * Keeps one shared texture for the gun-stat pentagon behind a lazily created singleton. Each
 * GeneratePentagon call destroys the previous texture first, so a caller must not keep using an
 * earlier result.
 */
using UnityEngine;
using System.Collections.Generic;

// 枪的五项属性（0..1）画成的五芒星贴图
public class UI_Shop_GunPentagon
{
    private static UI_Shop_GunPentagon instance;

    private Texture2D pentagon;

    public static UI_Shop_GunPentagon Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UI_Shop_GunPentagon();
            }
            return instance;
        }
    }

    public Texture GeneratePentagon(List<float> axis)
    {
        DestroyPentagon();
        pentagon = new Texture2D(128, 128);
        string name = string.Empty;
        for (int i = 0; i < axis.Count; i++)
        {
            // Each value is clamped to 0..1 and written with two decimals: axis {0.5, 1.2} names
            // the texture "0.50,1.00".
            name += (i > 0 ? "," : "") + Mathf.Clamp01(axis[i]).ToString("0.00");
        }
        pentagon.name = name;
        return pentagon;
    }

    public void DestroyPentagon()
    {
        if (pentagon != null)
        {
            Object.Destroy(pentagon);
        }
        pentagon = null;
    }
}
