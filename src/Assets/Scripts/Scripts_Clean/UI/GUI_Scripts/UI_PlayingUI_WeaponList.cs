/*
 * Runs a wrapping, centred carousel of weapon items built from the player's pistol, long gun and
 * knife, and switches weapon when the centred item changes. InitItems resets the scroll panel and
 * rebuilds the parallel weaponIDs and weaponTypes lists in that fixed order. It then records the
 * held weapon, wires click handlers and fills every item around the centred one through
 * UpdateAllItems. When the wrap content recycles an item, InitializeItem maps its real index back
 * to a weapon, using the Realindex and WeaponIDIndex anchors that UpdateAllItems captured. Update
 * rescales and fades items on frames where the panel's clip offset moves, and once per regulator
 * period UpdateWeaponModel acts on the centred item.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_PlayingUI_WeaponList : MonoBehaviour
{

    public UI_PlayingUI_WeaponCtrl uiPlayingWeaponCtrl;
    public UIWrapContentMy uiWrapConent;
    public UICenterOnChild uiCenterOnChild;
    public UIScrollView uiScrollView;
    public UIPanel uiScrollPanel;
    public List<UI_PlayingUI_WeaponItem> weaponList = new List<UI_PlayingUI_WeaponItem>();

    /// <summary>
    /// Parallel to weaponTypes: InitItems fills index 0 with the pistol, 1 with the long gun and 2
    /// with the knife, and UpdateAllItems depends on that order.
    /// </summary>
    public List<int> weaponIDs = new List<int>();
    public List<WeaponType> weaponTypes = new List<WeaponType>();

    /// <summary>
    /// Reset to a 0.5 second period in InitItems; each time it expires in Update, it is re-armed
    /// and UpdateWeaponModel runs.
    /// </summary>
    private FlexibleRealTimeRegulator m_TimeRegulator = new FlexibleRealTimeRegulator();


    /// <summary>
    /// The ID and, on the next line, the type of the weapon last reported as held;
    /// UpdateWeaponModel compares the centred item against both to detect a change.
    /// </summary>
    private int currentID = -1;
    WeaponType weaponType = WeaponType.Knife;



    /// <summary>
    /// WeaponIDIndex is the held weapon's index in weaponIDs; Realindex is the wrap content's real
    /// index of the centred item. InitializeItem uses the pair as its reference point.
    /// </summary>
    int WeaponIDIndex;
    int Realindex;

    public Vector3 scaleCenter = Vector3.one;
    public Vector3 scaleMin = new Vector3(0.3f, 0.3f, 0.3f);

    public float alphaCenter = 1;
    public float alphaMin = 0.3f;

    /// <summary>
    /// Clip offset x from the previous frame; subtracting it from the current offset gives the
    /// scroll direction.
    /// </summary>
    float lastPos;
    enum ScrolViewMoveDir
    {
        Left,
        Right,
    }

    /// <summary>
    /// Direction of the latest clip offset change, where Left means x grew; UpdateWeaponModel uses
    /// it to choose which way to skip an item with a negative ID.
    /// </summary>
    ScrolViewMoveDir scrollViewMoving;
    /// <summary>
    /// Distance from the view centre at which scale and alpha reach their minimum, equal to
    /// itemSize * childsInvolved; UpdateParas sets it only for horizontal movement.
    /// </summary>
    float maxOffset;
    bool scrollViewIsHorizontal;

    /// <summary>
    /// Parent panel found by UpdateParas; SetPositionAndScale reads its clip offset as the view
    /// centre.
    /// </summary>
    UIPanel mPanel;
    Transform dt;
    // If you want to involve more than 2 child objects in adjust the scale and colour, modify this param.
    public int childsInvolved = 2;


    public void InitItems()
    {
        // Zeroing the clip offset and panel position first lets the wrap content sort and wrap the
        // items from the starting layout.
        uiScrollPanel.clipOffset = Vector2.zero;

        uiScrollPanel.transform.localPosition = Vector3.zero;
        // Must run before UpdateAllItems reaches SetPositionAndScale, because it finds mPanel and
        // sets maxOffset.
        UpdateParas();
        uiWrapConent.SortBasedOnScrollMovement();
        uiWrapConent.WrapContent();
        // From here on, recycled items are refilled through InitializeItem using the anchors that
        // UpdateAllItems sets below.
        uiWrapConent.onInitializeItem = InitializeItem;
        // Clearing both lists stops repeated calls from appending duplicate entries, which would
        // shift the fixed indices.
        weaponIDs.Clear();
        weaponTypes.Clear();

        m_TimeRegulator.ResetPeriodTime(0.5f);


        MyPlayerRealtimeData myPlayerRealtimeData = MyPlayerLoader.GetMyPlayerRealtimeData();
        List<int> gunKindIDs = GunLoader.GetGunKindIDs();
        weaponIDs.Add(myPlayerRealtimeData.pistol_ID);
        weaponTypes.Add(WeaponType.Gun_Short);
        weaponIDs.Add(myPlayerRealtimeData.long_gun_ID);
        weaponTypes.Add(WeaponType.Gun_Long);
        weaponIDs.Add(myPlayerRealtimeData.knife_ID);
        weaponTypes.Add(WeaponType.Knife);

        // A held gun counts as the long gun only when gun_kind_ID equals long_gun_ID; any other
        // gun counts as the pistol.
        if (myPlayerRealtimeData.isUsingGun)
        {
            currentID = myPlayerRealtimeData.gun_kind_ID;
            if (myPlayerRealtimeData.gun_kind_ID == myPlayerRealtimeData.long_gun_ID)
            {
                weaponType = WeaponType.Gun_Long;
            }
            else
            {
                weaponType = WeaponType.Gun_Short;
            }
        }
        else
        {
            currentID = myPlayerRealtimeData.knife_ID;
            weaponType = WeaponType.Knife;
        }




        for (int i = 0; i < weaponList.Count; i++)
        {
            weaponList[i].SetOnClickListener(uiPlayingWeaponCtrl.uiPlayingUI.ButtonWeaponClicked);
        }

        // Recentering must come before UpdateAllItems, which reads centeredObject to find the
        // anchor item.
        uiCenterOnChild.Recenter();
        UpdateAllItems();

    }

    /// <summary>
    /// Sets every item's sprite so the centred item shows the held weapon and the items on either
    /// side show the other weapons in cyclic order, then refreshes scale and alpha.
    /// </summary>
    void UpdateAllItems()
    {
        MyPlayerRealtimeData myPlayerRealtimeData = MyPlayerLoader.GetMyPlayerRealtimeData();
        int currentWeaponID = myPlayerRealtimeData.gun_kind_ID;
        // WeaponIDIndex becomes 0 when the held gun matches the pistol entry, 1 for any other gun,
        // and 2 for the knife.
        if (myPlayerRealtimeData.isUsingGun)
        {
            if (weaponIDs[0] == currentWeaponID)
            {
                WeaponIDIndex = 0;
            }
            else
            {
                WeaponIDIndex = 1;
            }
        }
        else
        {
            WeaponIDIndex = 2;
        }


        int count = weaponIDs.Count;
        int centerIndex = 0;
        // If no item matches centeredObject, centerIndex stays 0 and Realindex keeps its previous
        // value.
        for (int j = 0; j < weaponList.Count; j++)
        {
            if (weaponList[j].gameObject == uiCenterOnChild.centeredObject)
            {
                centerIndex = j;
                if (uiScrollView.movement == UIScrollView.Movement.Vertical)
                {
                    // The real index is the position divided by the slot size, for example
                    // localPosition 400 with itemSize 200 gives 2.
                    Realindex = Mathf.RoundToInt(weaponList[j].transform.localPosition.y / uiWrapConent.itemSize);
                }
                else
                {
                    Realindex = Mathf.RoundToInt(weaponList[j].transform.localPosition.x / uiWrapConent.itemSize);
                }
                break;
            }
        }

        // Middle slot of the item list, for example 2 when there are 5 items; the first loop steps
        // left from the centred item and the second steps right.
        int centerIndex1 = (weaponList.Count - 1) / 2;

        for (int i = centerIndex1; i >= 0; i--)
        {
            // Example with 5 items, centerIndex 3, 3 weapons and WeaponIDIndex 1: i=2 puts weapon
            // 1 on item 3, i=1 puts weapon 0 on item 2, and i=0 puts weapon (3+1-2)%3=2 on item
            // (5+3-2)%5=1.
            int targetIndex = (weaponList.Count + centerIndex - (centerIndex1 - i)) % weaponList.Count;
            int targetWeaponIndex = (count + WeaponIDIndex - (centerIndex1 - i)) % (count);
            weaponList[targetIndex].SetSprite(weaponIDs[targetWeaponIndex]
                , weaponTypes[targetWeaponIndex]);
        }

        for (int i = centerIndex1 + 1; i < weaponList.Count; i++)
        {
            // Continuing the example: i=3 puts weapon (1+1)%3=2 on item (5+3+1)%5=4, and i=4 puts
            // weapon (2+1)%3=0 on item 0.
            int targetIndex = (weaponList.Count + centerIndex + (i - centerIndex1)) % weaponList.Count;
            int targetWeaponIndex = (i - centerIndex1 + WeaponIDIndex) % (count);
            weaponList[targetIndex].SetSprite(
                weaponIDs[targetWeaponIndex]
                , weaponTypes[targetWeaponIndex]);
        }
        SetPositionAndScale();
    }

    /// <summary>
    /// Callback for a recycled item; it shifts WeaponIDIndex by how far realIndex lies from the
    /// centred item's Realindex.
    /// </summary>
    void InitializeItem(GameObject objectItem, int wrapIndex, int realIndex)
    {
        // Example: Realindex 2, WeaponIDIndex 1 and realIndex -1 give -2; the loop adds 30 to
        // reach 28, and 28 % 3 = 1, which is the correct cyclic weapon.
        int WeaponIndex = realIndex - Realindex + WeaponIDIndex;
        while (WeaponIndex < 0)
        {
            // C# % keeps the sign of the dividend, so negative offsets are first lifted to zero or
            // above.
            WeaponIndex += 10 * weaponIDs.Count;
        }
        WeaponIndex %= weaponIDs.Count;
        weaponList[wrapIndex].SetSprite(weaponIDs[WeaponIndex]
            , weaponTypes[WeaponIndex]);

    }

    void Update()
    {
        // Only the x offset is tracked, so direction detection follows horizontal scrolling.
        float currentPos = uiScrollPanel.clipOffset.x;
        float distance = currentPos - lastPos;
        // Scale and alpha are recomputed only on frames where the panel has actually moved.
        if (distance > float.Epsilon)
        {
            scrollViewMoving = ScrolViewMoveDir.Left;
            SetPositionAndScale();
        }
        else if (distance < -float.Epsilon)
        {
            scrollViewMoving = ScrolViewMoveDir.Right;
            SetPositionAndScale();
        }
        lastPos = currentPos;


        // The weapon choice is checked at most once per regulator period rather than every frame.
        if (m_TimeRegulator.IsTimeEnd())
        {
            m_TimeRegulator.ReEnableRegulator();
            UpdateWeaponModel();
        }

    }

    /// <summary>
    /// Item clicks and dragging are switched together, so the carousel cannot be scrolled while its
    /// buttons are locked.
    /// </summary>
    public void EnableButtons()
    {
        for (int i = 0; i < weaponList.Count; i++)
        {
            weaponList[i].MyOnclick.enabled = true;
        }
        uiScrollView.enabled = true;
    }

    public void DisableButtons()
    {
        for (int i = 0; i < weaponList.Count; i++)
        {
            weaponList[i].MyOnclick.enabled = false;
        }
        uiScrollView.enabled = false;
    }

    /// <summary>
    /// Finds the centred item. If its ID is negative, the next item with a non-negative ID in the
    /// scroll direction is centred instead. Otherwise a changed ID or type is stored and reported
    /// through ChangedWeapon, whose flag is true for every non-knife type.
    /// </summary>
    void UpdateWeaponModel()
    {
        for (int i = 0; i < weaponList.Count; i++)
        {
            if (weaponList[i].gameObject == uiCenterOnChild.centeredObject)
            {
                if (weaponList[i].ID < 0)
                {
                    // Left (the x offset grew) searches forward with GetNextValidItem(false);
                    // Right searches backward.
                    switch (scrollViewMoving)
                    {
                        case ScrolViewMoveDir.Left:
                            int targetValidIndex = GetNextValidItem(false);
                            uiCenterOnChild.CenterOn(weaponList[targetValidIndex].transform);
                            break;
                        case ScrolViewMoveDir.Right:
                            targetValidIndex = GetNextValidItem(true);
                            uiCenterOnChild.CenterOn(weaponList[targetValidIndex].transform);
                            break;
                    }


                }
                else if ((currentID != weaponList[i].ID) || (weaponType != weaponList[i].weaponType))
                {
                    if (weaponList[i].ID >= 0)
                    {
                        currentID = weaponList[i].ID;
                        weaponType = weaponList[i].weaponType;
                        uiPlayingWeaponCtrl.ChangedWeapon(currentID, weaponType != WeaponType.Knife);
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Centres the previous valid item, but only if its world x lies left of the centred object;
    /// otherwise nothing moves.
    /// </summary>
    public void ButtonLeftClicked()
    {
        int targetValidIndex = GetNextValidItem(true);
        if (weaponList[targetValidIndex].transform.position.x < uiCenterOnChild.centeredObject.transform.position.x)
        {
            uiCenterOnChild.CenterOn(weaponList[targetValidIndex].transform);
        }

    }

    /// <summary>
    /// Steps cyclically from the centred item, backward when fromLeft is true and forward
    /// otherwise, skipping items with negative IDs. The loops end only on an item with a
    /// non-negative ID, so at least one such item is required.
    /// </summary>
    public int GetNextValidItem(bool fromLeft)
    {
        int currentCenterIndex = GetCenterItemIndex();
        int targetIndex = 0;
        if (fromLeft)
        {
            // Adding Count before the modulo keeps the index non-negative, for example centre 0 of
            // 5 items steps back to 4.
            targetIndex = (currentCenterIndex - 1 + weaponList.Count) % weaponList.Count;
            while (weaponList[targetIndex].ID < 0)
            {
                targetIndex = (targetIndex - 1 + weaponList.Count) % weaponList.Count;
            }
        }
        else
        {
            targetIndex = (currentCenterIndex + 1) % weaponList.Count;
            while (weaponList[targetIndex].ID < 0)
            {
                targetIndex = (targetIndex + 1) % weaponList.Count;
            }
        }
        return targetIndex;
    }

    /// <summary>
    /// Mirror of ButtonLeftClicked: it moves only if the next valid item lies right of the centred
    /// object.
    /// </summary>
    public void ButtonRightClicked()
    {
        int targetValidIndex = GetNextValidItem(false);
        if (weaponList[targetValidIndex].transform.position.x > uiCenterOnChild.centeredObject.transform.position.x)
        {
            uiCenterOnChild.CenterOn(weaponList[targetValidIndex].transform);
        }
    }

    /// <summary>
    /// Linear search for the centred item's slot; it logs an error and returns 0 when nothing
    /// matches.
    /// </summary>
    int GetCenterItemIndex()
    {
        int centerIndex = -1;
        for (int i = 0; i < weaponList.Count; i++)
        {
            if (uiCenterOnChild.centeredObject == weaponList[i].gameObject)
            {
                centerIndex = i;
                break;
            }
        }
        if (centerIndex < 0)
        {
            Debug.LogError("CurrentCenterChild is not exist!");
            return 0;
        }
        return centerIndex;
    }

    private void SetPositionAndScale()
    {
        // Converts the panel clip offset into this object's local space by dividing by its local
        // scale, so it can be compared with item local positions.
        Vector3 center = new Vector3(
                                mPanel.clipOffset.x / transform.localScale.x,
                                mPanel.clipOffset.y / transform.localScale.y,
                                0);
        for (int i = 0, imax = weaponList.Count; i < imax; ++i)
        {
            float distance = scrollViewIsHorizontal
                ? Mathf.Abs(center.x - weaponList[i].transform.localPosition.x)
                : Mathf.Abs(center.y - weaponList[i].transform.localPosition.y);
            // Falls linearly from 1 at the centre to 0 at maxOffset; for example, maxOffset 400
            // and a distance of 100 give 0.75 and alpha 0.3 + 0.7 * 0.75 = 0.825.
            float lerpSpeed = 1.0f - distance / maxOffset;

            if (lerpSpeed > 0)
            {
                weaponList[i].transform.localScale = new Vector3(scaleMin.x + (scaleCenter.x - scaleMin.x) * lerpSpeed,
                    scaleMin.z + (scaleCenter.z - scaleMin.z) * lerpSpeed);
                weaponList[i].uiSprite.alpha = alphaMin + (alphaCenter - alphaMin) * lerpSpeed;
            }
            else
            {
                // Items at maxOffset or beyond are held at the minimum scale and alpha.
                weaponList[i].transform.localScale = scaleMin;
                weaponList[i].uiSprite.alpha = alphaMin;
            }
        }
    }

    /// <summary>
    /// Zeroes the panel's local y, finds and caches the parent UIPanel and its transform, and
    /// configures horizontal scaling parameters.
    /// </summary>
    public void UpdateParas()
    {
        var vector3 = uiScrollPanel.transform.localPosition;
        vector3.y = 0;
        uiScrollPanel.transform.localPosition = vector3;
        
        if (mPanel == null)
        {
            mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        }

        if (mPanel == null)
        {
            Debug.LogWarning(GetType() + " requires " + typeof(UIPanel) + " on a parent object in order to work", this);
            // Destroy takes effect after the current frame, so the rest of the method still runs;
            // the null check below covers that case.
            Destroy(this);
        }

        if (mPanel != null)
        {
            dt = mPanel.cachedTransform;
        }
        
        if (uiScrollView.movement == UIScrollView.Movement.Horizontal)
        {
            maxOffset = uiWrapConent.itemSize * childsInvolved;
            scrollViewIsHorizontal = true;
        }
    }
}
