/*
 * Keeps the map's marker icons in a reuse pool and places them for the current scene. Show moves
 * every marker in use into the pool, deactivates them, hides the player icon and then calls
 * GenerateMiniMapHints. That method reads the player transform and the icon list from the minimap
 * controller, which it reaches through UI_Manage. Each icon gets a pooled marker of the same hint
 * type, or a new one copied from a prefab. Update then calls MyUpdate on each marker in use every
 * frame, and DestroyAllHints returns them all to the pool.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UI_Map_IconCtrl : MonoBehaviour
{
    public GameObject PrefabParents;
    public GameObject MissionMainPosHintsPrefab;
    public GameObject MissionBranchPosHintsPrefab;
    public GameObject EnemyPosHintsPrefab;
    public GameObject ArrivePosHintsPrefab;
    public GameObject ShootPracticeHintsPrefab;
    public GameObject DartHintsPrefab;
    public GameObject QuickDrawHintsPrefab;
    public GameObject TwentyOneHintsPrefab;
    public GameObject RideHorseHintsPrefab;
    public UI_Map_Icon PlayerIcon;

    /// <summary>
    /// Markers currently placed on the map; Update calls MyUpdate on each of them every frame.
    /// </summary>
    List<UI_Map_Icon> usedHints = new List<UI_Map_Icon>();
    /// <summary>
    /// Pool of inactive markers that GetHintsObject searches by hint type before it instantiates a
    /// new one.
    /// </summary>
    List<UI_Map_Icon> unusedHints = new List<UI_Map_Icon>();

    //show minimap
    public void Show()
    {
        PrefabParents.SetActiveRecursively(false);
        // Every marker in use, the player icon included, goes back into the pool before the list
        // is rebuilt, so each Show starts from an empty map.
        unusedHints.AddRange(usedHints);
        for (int i = 0; i < this.unusedHints.Count; i++)
        {
            this.unusedHints[i].SetActive(false);
        }
        PlayerIcon.Hide();
        usedHints.Clear();
        GenerateMiniMapHints();
    }

    /// <summary>
    /// The null check skips entries whose GameObject has been destroyed, since Unity makes a
    /// destroyed object compare equal to null.
    /// </summary>
    void Update()
    {
        for (int i = 0; i < this.usedHints.Count; i++)
        {
            if (this.usedHints[i] != null)
            {
                this.usedHints[i].MyUpdate();
            }
        }
    }

    /// <summary>
    /// Unlike DestroyAllHints, this keeps the markers in usedHints, so Update still calls MyUpdate
    /// on them while they are hidden.
    /// </summary>
    public void Hide()
    {
        for (int i = 0; i < this.usedHints.Count; i++)
        {
            this.usedHints[i].Hide();
        }
    }

    //Generate mini map Hints
    public void GenerateMiniMapHints()
    {
        // Player Icon
        Transform trans = UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiMapCtrl.GetPlayerTrans();
        if (trans != null)
        {
            // In the Mine scene this branch changes nothing, so the player icon stays hidden as
            // Show left it.
            if (GameSceneCtrl.GetCurrentScene() != GameScenes.Mine)
            {
                PlayerIcon.Show(this, trans.position);
                // The player rotation is combined with the controller's correction quaternion.
                // Only its yaw is kept and turned into a negated rotation about Z for the flat UI.
                // For example, a yaw of 90 degrees gives an icon rotation of -90 degrees.
                Quaternion curQuaternion = trans.rotation * UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiMapCtrl.GetPlayerCorrectQuaternion();
                Quaternion rightQuaternion = Quaternion.Euler(0, 0, -curQuaternion.eulerAngles.y);
                PlayerIcon.CorrectRotation(rightQuaternion);
                // The Contains check keeps the player icon in the list only once when markers are
                // generated again without a Show.
                if (!this.usedHints.Contains(PlayerIcon))
                {
                    this.usedHints.Add(PlayerIcon);
                }
            }
        }
        else
        {
            PlayerIcon.Hide();
            if (this.usedHints.Contains(PlayerIcon))
            {
                this.usedHints.Remove(PlayerIcon);
            }
        }

        // Others Icons
        if (GameSceneCtrl.GetCurrentScene() != GameScenes.Mine)
        {
            List<UI_MiniMap_Icon> icons = UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.uiIconCtrl.GetIconList();
            for (int i = 0; i < icons.Count; i++)
            {
                UI_Map_Icon tempHint = GetHintsObject(icons[i].hintsType);
                usedHints.Add(tempHint);
                // Markers are reparented under this object and reset to its origin at unit scale.
                // This gives pooled and newly instantiated markers the same starting state before
                // Show receives the world position.
                tempHint.transform.parent = this.transform;
                tempHint.transform.localPosition = Vector3.zero;
                tempHint.transform.localScale = Vector3.one;
                // When a follow target exists, its current position wins over the stored
                // targetPosition.
                if (icons[i].followTarget != null)
                {
                    tempHint.Show(this, icons[i].followTarget.position);
                }
                else
                {
                    tempHint.Show(this, icons[i].targetPosition);
                }
            }
        }
    }

    /// <summary>
    /// Returns the first pooled marker whose hintsType matches and removes it from the pool. For
    /// example, with a pool of [EnemyPos, Dart, EnemyPos], asking for EnemyPos takes index 0 and
    /// leaves [Dart, EnemyPos]. If no marker matches, it instantiates the matching prefab at the
    /// prefab's own transform, and the caller reparents it. A type with no case returns null.
    /// </summary>
    UI_Map_Icon GetHintsObject(MiniMapHintsType hintType)
    {
        //Get Obj From unused hints
        for (int i = 0; i < this.unusedHints.Count; i++)
        {
            if (this.unusedHints[i].hintsType == hintType)
            {
                UI_Map_Icon tempHints = this.unusedHints[i];
                this.unusedHints.RemoveAt(i);
                return tempHints;
            }
        }

        //if no unused hints hint type, Instantiate a new one.
        switch (hintType)
        {
            case MiniMapHintsType.EnemyPos:
                GameObject newEnemyObj = Instantiate(EnemyPosHintsPrefab, EnemyPosHintsPrefab.transform.position, EnemyPosHintsPrefab.transform.rotation) as GameObject;
                return newEnemyObj.GetComponent<UI_Map_Icon>();
            case MiniMapHintsType.MissionMainPos:
                GameObject newMissionMainPosObj = Instantiate(MissionMainPosHintsPrefab, MissionMainPosHintsPrefab.transform.position, MissionMainPosHintsPrefab.transform.rotation) as GameObject;
                return newMissionMainPosObj.GetComponent<UI_Map_Icon>();
            case MiniMapHintsType.MissionBranchPos:
                GameObject newMissionBranchPosObj = Instantiate(MissionBranchPosHintsPrefab, MissionBranchPosHintsPrefab.transform.position, MissionBranchPosHintsPrefab.transform.rotation) as GameObject;
                return newMissionBranchPosObj.GetComponent<UI_Map_Icon>();
            case MiniMapHintsType.ArrivePos:
                GameObject newArrivePosObj = Instantiate(ArrivePosHintsPrefab, ArrivePosHintsPrefab.transform.position, ArrivePosHintsPrefab.transform.rotation) as GameObject;
                return newArrivePosObj.GetComponent<UI_Map_Icon>();
            case MiniMapHintsType.Dart:
                GameObject newDartObj = Instantiate(DartHintsPrefab, DartHintsPrefab.transform.position, DartHintsPrefab.transform.rotation) as GameObject;
                return newDartObj.GetComponent<UI_Map_Icon>();
            case MiniMapHintsType.QuickDraw:
                GameObject newQuickDrawObj = Instantiate(QuickDrawHintsPrefab, QuickDrawHintsPrefab.transform.position, QuickDrawHintsPrefab.transform.rotation) as GameObject;
                return newQuickDrawObj.GetComponent<UI_Map_Icon>();
            case MiniMapHintsType.RideHorse:
                GameObject newRideHorseObj = Instantiate(RideHorseHintsPrefab, RideHorseHintsPrefab.transform.position, RideHorseHintsPrefab.transform.rotation) as GameObject;
                return newRideHorseObj.GetComponent<UI_Map_Icon>();
            case MiniMapHintsType.ShootPractice:
                GameObject newShootPracticeObj = Instantiate(ShootPracticeHintsPrefab, ShootPracticeHintsPrefab.transform.position, ShootPracticeHintsPrefab.transform.rotation) as GameObject;
                return newShootPracticeObj.GetComponent<UI_Map_Icon>();
            case MiniMapHintsType.TwentyOne:
                GameObject newTwentyOneObj = Instantiate(TwentyOneHintsPrefab, TwentyOneHintsPrefab.transform.position, TwentyOneHintsPrefab.transform.rotation) as GameObject;
                return newTwentyOneObj.GetComponent<UI_Map_Icon>();
            default:
                return null;
        }
    }

    /// <summary>
    /// Hides every marker in use and moves it into the pool. The Contains check stops a marker from
    /// entering the pool twice, so GetHintsObject cannot hand the same object out for two icons.
    /// </summary>
    public void DestroyAllHints()
    {
        for (int i = 0; i < this.usedHints.Count; i++)
        {
            this.usedHints[i].Hide();
            //delete usedhint from mini map and recover it to unusedhints list.
            if (!this.unusedHints.Contains(this.usedHints[i]))
            {
                this.unusedHints.Add(this.usedHints[i]); 
            }
        }
        this.usedHints.Clear();
    }
}
