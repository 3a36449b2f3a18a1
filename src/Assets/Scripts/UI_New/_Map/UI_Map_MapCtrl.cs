/*
 * Runs the full-screen map panel. Show switches the shared minimap to its full-screen state and
 * displays its whole render texture in the panel's UITexture. It also fills in the mission
 * description, places the markers and closes any item hint. Hide returns the markers to the pool,
 * deactivates the panel and hides the coin/gem, blood and back elements of the common UI.
 * ShowAnimalSkinPos opens a hint panel with a text for the chosen item type. For the five skin
 * types, it also moves a circle marker and moves the full-screen map camera to a set position and
 * field of view. For the other items, it hides the circle and leaves the camera where it is.
 */
using UnityEngine;

public class UI_Map_MapCtrl : MonoBehaviour 
{
    public UI_Map_IconCtrl uiIconCtrl;
    public UI_Map_MapMove uiMapMove;
    public UITexture mapTexture;
    public UI_Map_MissionDescribe uiMapMissionDescribe;
    public GameObject AnimalSkinMapObject;
    public GameObject CircleObject;
    public TweenScale CircleScale;
    public GameObject WordsObject;
    public UILabel lAnimalWords;

    /// <summary>
    /// Each skin type has a camera local position and field of view, which are passed to
    /// SetCameraPosAndField for the FullScreenMap state, plus a circle position. Bear and Deer use
    /// the same camera values. Every skin uses the same circle position and a field of view of 100.
    /// </summary>
    Vector3 BearSkinCamLocalPos = new Vector3(44.28215f, -449.5558f, 188.0149f);
    float BearSkinCamFieldView = 100.0f;
    Vector3 BearSkinCircleLocalPos = new Vector3(167.1f, -42.5f, 0.0f);

    Vector3 DeerSkinCamLocalPos = new Vector3(44.28215f, -449.5558f, 188.0149f);
    float DeerSkinCamFieldView = 100.0f;
    Vector3 DeerSkinCircleLocalPos = new Vector3(167.1f, -42.5f, 0.0f);

    Vector3 FoxSkinCamLocalPos = new Vector3(392.2872f, -449.5558f, 264.9563f);
    float FoxSkinCamFieldView = 100.0f;
    Vector3 FoxSkinCircleLocalPos = new Vector3(167.1f, -42.5f, 0.0f);

    Vector3 JaguarSkinCamLocalPos = new Vector3(182.149f, -449.5558f, 189.3362f);
    float JaguarSkinCamFieldView = 100.0f;
    Vector3 JaguarSkinCircleLocalPos = new Vector3(167.1f, -42.5f, 0.0f);

    Vector3 WolfSkinCamLocalPos = new Vector3(175.0528f, -449.5558f, -76.31035f);
    float WolfSkinCamFieldView = 100.0f;
    Vector3 WolfSkinCircleLocalPos = new Vector3(167.1f, -42.5f, 0.0f);

    void Start()
    {

    }

    // Show minimap ui.
    public void Show()
    {
        // The minimap is switched to FullScreenMap before its render texture is fetched and
        // assigned. A uvRect of (0, 0, 1, 1) then displays the whole texture without cropping or
        // tiling.
        MiniMapCtrl.Instance.Show(MiniMapState.FullScreenMap);
        mapTexture.mainTexture = MiniMapCtrl.Instance.GetRenderTexture();
        mapTexture.uvRect = new Rect(0, 0, 1, 1);
        uiMapMissionDescribe.Show();
        uiIconCtrl.Show();
        // Passing Null deactivates the item hint panel, so a hint left open from an earlier visit
        // does not reappear.
        ShowAnimalSkinPos(AnimalSkinMapType.Null);
    }

    public void Hide()
    {
        // Markers are returned to the pool before the panel is deactivated, so the next Show
        // reuses them instead of instantiating new ones.
        uiIconCtrl.DestroyAllHints();
        gameObject.SetActiveRecursively(false);
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Coin_Gem);
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Blood);
        UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Back);
    }

    public void EnableButtons()
    {
    }

    public void DisableButtons()
    {
    }

    private void ButtonOnClicked(GameObject button)
    {
    }

    public void ShowAnimalSkinPos(AnimalSkinMapType animalType)
    {
        // A type with no case leaves the panel, label, circle and camera as they were.
        switch (animalType)
        {
            case AnimalSkinMapType.Null:
                AnimalSkinMapObject.SetActiveRecursively(false);
                break;
            // The skin cases set the label text, activate the hint panel, move the circle and
            // point the full-screen camera at that skin's stored position and field of view.
            case AnimalSkinMapType.FoxSkin:
                lAnimalWords.text = "狐狸皮可以在城镇外或商店的箱子里找到！";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.transform.localPosition = FoxSkinCircleLocalPos;
                MiniMapCtrl.Instance.SetCameraPosAndField(MiniMapState.FullScreenMap, FoxSkinCamLocalPos, FoxSkinCamFieldView);
                break;
            case AnimalSkinMapType.DeerSkin:
                lAnimalWords.text = "鹿皮可以在森林里或商店的箱子里找到！";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.transform.localPosition = DeerSkinCircleLocalPos;
                MiniMapCtrl.Instance.SetCameraPosAndField(MiniMapState.FullScreenMap, DeerSkinCamLocalPos, DeerSkinCamFieldView);
                break;
            case AnimalSkinMapType.WolfSkin:
                lAnimalWords.text = "狼皮可以在墓地里或商店的箱子里找到！";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.transform.localPosition = WolfSkinCircleLocalPos;
                MiniMapCtrl.Instance.SetCameraPosAndField(MiniMapState.FullScreenMap, WolfSkinCamLocalPos, WolfSkinCamFieldView);
                break;
            case AnimalSkinMapType.BearSkin:
                lAnimalWords.text = "熊皮有时候可以在森林里或商店的箱子里找到！";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.transform.localPosition = BearSkinCircleLocalPos;
                MiniMapCtrl.Instance.SetCameraPosAndField(MiniMapState.FullScreenMap, BearSkinCamLocalPos, BearSkinCamFieldView);
                break;
            case AnimalSkinMapType.JaguarSkin:
                lAnimalWords.text = "美洲豹皮有时候可以在监狱里或商店的箱子里找到！";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.transform.localPosition = JaguarSkinCircleLocalPos;
                MiniMapCtrl.Instance.SetCameraPosAndField(MiniMapState.FullScreenMap, JaguarSkinCamLocalPos, JaguarSkinCamFieldView);
                break;
            // The item cases from here on only set the text. They turn the circle off and do not
            // move the camera, so the camera keeps the last position it was given.
            case AnimalSkinMapType.BloodVial:
                lAnimalWords.text = "血瓶可以从任何人身上掉落，并且可以在商店里出售。";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.SetActiveRecursively(false);
                break;
            case AnimalSkinMapType.BigBloodVial:
                lAnimalWords.text = "大血瓶可以从任何人身上掉落，并且可以在商店里出售。";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.SetActiveRecursively(false);
                break;
            case AnimalSkinMapType.PistolAmmo:
                lAnimalWords.text = "手枪子弹可以从持手枪的敌人身上掉落，并且可以在商店里出售。";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.SetActiveRecursively(false);
                break;
            case AnimalSkinMapType.ShotgunAmmo:
                lAnimalWords.text = "猎枪子弹可以从持猎枪的敌人身上掉落，并且可以在商店里出售。";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.SetActiveRecursively(false);
                break;
            case AnimalSkinMapType.RifleAmmo:
                lAnimalWords.text = "步枪子弹可以从持步枪的敌人身上掉落，并且可以在商店里出售。";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.SetActiveRecursively(false);
                break;
            case AnimalSkinMapType.GunPart1:
                lAnimalWords.text = "破碎材料可以从弱敌身上掉落，也可以从商店的箱子里掉落。";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.SetActiveRecursively(false);
                break;
            case AnimalSkinMapType.GunPart2:
                lAnimalWords.text = "小材料可以从强敌身上掉落，也可以从商店的箱子里掉落。";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.SetActiveRecursively(false);
                break;
            case AnimalSkinMapType.GunPart3:
                lAnimalWords.text = "大材料可以从真正的强敌身上掉落，也可以从商店的箱子里掉落。";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.SetActiveRecursively(false);
                break;
            case AnimalSkinMapType.GunPart4:
                lAnimalWords.text = "稀有材料可以从Boss身上掉落，也可以从商店的箱子里掉落。";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.SetActiveRecursively(false);
                break;
            case AnimalSkinMapType.WHISKY:
                lAnimalWords.text = "威士忌酒瓶可以在西方的某些地方找到，去收集并卖个好价钱。";
                AnimalSkinMapObject.SetActiveRecursively(true);
                CircleObject.SetActiveRecursively(false);
                break;
            default:
                break;
        }
    }

    public void HideAnimalSkinHints()
    {
        // The reset runs only while the hint panel is active, so an already closed panel is not
        // touched again.
        if (AnimalSkinMapObject.active)
        {
            ShowAnimalSkinPos(AnimalSkinMapType.Null);
        }
    }
}
