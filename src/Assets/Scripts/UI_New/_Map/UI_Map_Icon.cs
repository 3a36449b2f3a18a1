using UnityEngine;

/// <summary>
/// An icon on the full-screen map, placed where its world position shows on the map texture.
/// </summary>
public class UI_Map_Icon : MonoBehaviour
{
    public MiniMapHintsType hintsType;

    public float mapSize = 512f;

    private Vector3 worldPos;

    public void Show(UI_Map_IconCtrl iconCtrl, Vector3 pos)
    {
        worldPos = pos;
        SetActive(true);
        MyUpdate();
    }

    public void Hide()
    {
        SetActive(false);
    }

    public void SetActive(bool enable)
    {
        gameObject.SetActiveRecursively(enable);
    }

    public void CorrectRotation(Quaternion rotation)
    {
        transform.localRotation = rotation;
    }

    public void MyUpdate()
    {
        Vector3 viewPos = MiniMapCtrl.Instance.GetMapViewportPos(worldPos);
        transform.localPosition = new Vector3((viewPos.x - 0.5f) * mapSize, (viewPos.y - 0.5f) * mapSize, 0f);
    }
}
