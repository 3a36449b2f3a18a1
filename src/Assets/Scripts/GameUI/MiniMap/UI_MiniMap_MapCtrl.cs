/*
 * Drives the minimap display. Each frame it counter-rotates the compass against the target set by
 * Show and turns the player marker to the player's yaw. It also places the supplied render texture
 * on the UI texture. Show sets the compass target, and SetPlayerInfo separately sets the player
 * transform and a correction rotation.
 */
using UnityEngine;

public class UI_MiniMap_MapCtrl : MonoBehaviour {

	private Transform targetTransform;
	public UITexture uiTexture;

	public Transform GuidSourceTrans;								//是整个指南针的source
	public Transform PlayerIcon;									//玩家的父物体

	//角色转向时，每帧更新小地图指针         
    void Update()
    {
        if (targetTransform != null) {
            // Applies the negated local Euler angles of the target to the compass, so the compass
            // turns opposite to the target.
            GuidSourceTrans.eulerAngles = -targetTransform.localEulerAngles;
		}
		
		if(PlayerTrans != null){
			// The correction rotation is composed after the player's rotation, and only the
			// resulting yaw is used. It is negated onto Z because the marker turns in the UI
			// plane. For example, a combined yaw of 90 gives the icon a Z rotation of -90.
			Quaternion qua = PlayerTrans.rotation * PlayerRotation;
			PlayerIcon.localRotation = Quaternion.Euler(0, 0, - qua.eulerAngles.y);
		}
    }
	
	public void UpdateTexture(RenderTexture texture)
	{
		uiTexture.mainTexture = texture;
	}
	
	//Show minimap's UI.
	public void Show(MiniMapUIParam miniParam)
	{
		UpdateTexture(miniParam.renderTexture);
		targetTransform = miniParam.tragetTransform;
	}
	
	#region  PlayerTrans
	
	private Transform PlayerTrans;
	private Quaternion PlayerRotation;
	public void SetPlayerInfo(Transform _targetTrans, Quaternion peopleRotation)
	{
		PlayerTrans = _targetTrans;
		PlayerRotation = peopleRotation;
	}
	public Transform GetPlayerTrans()
	{
		return PlayerTrans;
	}
	public Quaternion GetPlayerCorrectQuaternion()
	{
		return PlayerRotation;
	}
	#endregion
}
