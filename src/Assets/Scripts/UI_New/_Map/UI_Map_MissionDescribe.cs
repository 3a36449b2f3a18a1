/*
 * Shows the current mission's text on the map, or hides itself when no mission is running. Show
 * activates the object and then fills the labels. The main mission is chosen when
 * ReceivedCurMissionMain is set, and the branch mission otherwise. The main description also uses
 * the current step index, and the two special lines come from arrays indexed by mission ID.
 */
using UnityEngine; 

public class UI_Map_MissionDescribe : MonoBehaviour
{
    public UILabel lMissionDescribe;
    public UILabel lMissionSpecial1;
    public UILabel lMissionSpecial2;

    public void Show()
    {
        gameObject.SetActiveRecursively(true);
        UpdateState();
    }

    public bool IsShowing()
    {
        // This reads the object's own active flag, which Show and Hide set recursively.
        return gameObject.active;
    }

    void UpdateState()
    {
        // Show activates the object first, so this check must deactivate it again when no mission
        // is running.
        if (!MissionCtrl.IsInMission())
        {
            gameObject.SetActiveRecursively(false);
            return;
        }
        MissionUnlockType missionType = MissionUnlockType.Main;
        int missionID = 0;
        if (GameDataSave.ReceivedCurMissionMain)
        {
            missionType = MissionUnlockType.Main;
            missionID = GameDataSave.MissionMainID;
        }
        else
        {
            missionType = MissionUnlockType.Branch;
            missionID = GameDataSave.MissionBranchID;
        }
        switch (missionType)
        {
            case MissionUnlockType.Main:
                lMissionDescribe.text = MissionString.GetLittleMissionMainDescribe(missionID, GameDataSave.MissionTypeCurrentIndex);
                // The special-line arrays are indexed directly by missionID, so the saved ID must
                // lie within their length.
                lMissionSpecial1.text = MissionString.SpecialMissionMainDescibe1[missionID];
                lMissionSpecial2.text = MissionString.SpecialMissionMainDescibe2[missionID];
                break;
            case MissionUnlockType.Branch:
                lMissionDescribe.text = MissionString.GetLittleMissionBranchDescribe(missionID, GameDataSave.MissionTypeCurrentIndex);
                lMissionSpecial1.text = MissionString.SpecialMissionBranchDescibe1[missionID];
                lMissionSpecial2.text = MissionString.SpecialMissionBranchDescibe2[missionID]; 
                break;
        }

    }

    /// <summary>
    /// The withAnimation argument has no effect here, and the object is deactivated at once.
    /// </summary>
    public void Hide(bool withAnimation)
    {
        gameObject.SetActiveRecursively(false);
    }
}
