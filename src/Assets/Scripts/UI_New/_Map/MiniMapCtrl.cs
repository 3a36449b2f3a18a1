using UnityEngine;

/// <summary>
/// The map camera of a fighting scene: renders the mini-map around the player (HUD corner) and the full-screen map (dragged by the player).
/// </summary>
public class MiniMapCtrl : MonoBehaviour
{
    public static MiniMapCtrl Instance;

    public Camera mapCamera;
    public LineRenderer pathLine;

    public float miniMapHeight = 100f;      // camera height above the player
    public float miniMapRadius = 60f;       // world distance shown at the edge of the mini-map circle
    public float dragSpeed = 0.5f;

    private RenderTexture renderTexture;
    private MiniMapState curState = MiniMapState.MiniMapWithHints;
    private Transform playerTrans;
    private Transform cameraTrans;
    private bool isPressing;

    void Awake()
    {
        Instance = this;
        renderTexture = new RenderTexture(256, 256, 16);
        mapCamera.targetTexture = renderTexture;
        mapCamera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        mapCamera.enabled = false;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void SetPlayerInfo(Transform player, Transform camTrans)
    {
        playerTrans = player;
        cameraTrans = camTrans;
        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiMapCtrl.SetPlayerInfo(player, Quaternion.identity);
    }

    public void Show(MiniMapState state)
    {
        curState = state;
        mapCamera.enabled = true;
        if (state == MiniMapState.FullScreenMap)
        {
            UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.Hide();
        }
        else
        {
            UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.Show(new MiniMapUIParam(renderTexture, cameraTrans, state == MiniMapState.MiniMapWithHints));
        }
    }

    public void Hide()
    {
        mapCamera.enabled = false;
        UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.Hide();
    }

    public Texture GetRenderTexture()
    {
        return renderTexture;
    }

    public void SetCameraPosAndField(MiniMapState state, Vector3 localPos, float fieldOfView)
    {
        if (state == curState)
        {
            mapCamera.transform.localPosition = localPos;
            mapCamera.fieldOfView = fieldOfView;
        }
    }

    void LateUpdate()
    {
        if (curState != MiniMapState.FullScreenMap && playerTrans != null)
        {
            mapCamera.transform.position = playerTrans.position + Vector3.up * miniMapHeight;
        }
    }

    // the offset of a world position from the player on the mini-map, 1 = the edge of the circle
    public Vector3 GetMiniMapCircleRelativePos(Vector3 pos)
    {
        Vector3 offset = pos - (playerTrans != null ? playerTrans.position : mapCamera.transform.position);
        offset.y = 0f;
        offset /= miniMapRadius;
        if (offset.magnitude > 1f)
        {
            offset = offset.normalized;
        }
        return offset;
    }

    // a world position on the full-screen map, 0..1 across the map texture
    public Vector3 GetMapViewportPos(Vector3 pos)
    {
        return mapCamera.WorldToViewportPoint(pos);
    }

    public void ClearPath()
    {
        pathLine.SetVertexCount(0);
    }

    public void OnPress(bool isDown)
    {
        isPressing = isDown;
    }

    public void OnDrag(Vector2 delta)
    {
        if (isPressing && curState == MiniMapState.FullScreenMap)
        {
            mapCamera.transform.position -= new Vector3(delta.x, 0f, delta.y) * dragSpeed;
        }
    }
}
