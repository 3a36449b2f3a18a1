/*
 * Lazily provides the special offer window and forwards calls to it through the
 * MonoInstance<UI_SpecialOffer> singleton. Under a static lock, Init reuses a child named
 * UI_SpecialOffer as the instance, or else asks the UICreator to load the prefab from UIPrefab/.
 * Show relies on the instance existing after Init. When the creator is flagged willDestroy, Hide
 * deactivates the window at once and destroys it instead of waiting for the animation. Other calls
 * do nothing while no instance exists.
 */
using UnityEngine;

public class UI_SpecialOffer_Creator : MonoBehaviour,UIBase{

	public UICreator creator = new UICreator();

	string prefabName = "UI_SpecialOffer";
	private static System.Object _lock = new System.Object ();
	public void Init()
	{
		lock(_lock)
		{
			gameObject.active = true;
			if(MonoInstance<UI_SpecialOffer>.instance == null){
				int length = transform.childCount;
				bool hasFinded = false;
				for(int i = 0;i < length;++i){
					if(transform.GetChild(i).name.Equals(prefabName)){
						hasFinded = true;
						MonoInstance<UI_SpecialOffer>.instance = transform.GetChild(i).GetComponent<UI_SpecialOffer>();
						break;
					}
				}
				
				if(!hasFinded){
					creator.createUI(transform,"UIPrefab/" + prefabName);
				}
			}
		}
	}
	
	public void Show(object param)
	{
		Init();
		MonoInstance<UI_SpecialOffer>.instance.Show(param);
	}
	
	public void Hide(object param)
	{
		if(MonoInstance<UI_SpecialOffer>.instance != null)
			MonoInstance<UI_SpecialOffer>.instance.Hide(param);
		if(creator.willDestroy){
			if(MonoInstance<UI_SpecialOffer>.instance != null)
				MonoInstance<UI_SpecialOffer>.instance.AnimationOutFinished();
			creator.destroyUI();
		}
		// The creator object itself stays active, whatever happened to the window.
		this.gameObject.active = true;
	}
	
	public void EnableButtons()
	{
		if(MonoInstance<UI_SpecialOffer>.instance != null)
			MonoInstance<UI_SpecialOffer>.instance.EnableButtons();
	}
	
	public void DisableButtons()
	{
		if(MonoInstance<UI_SpecialOffer>.instance != null)
			MonoInstance<UI_SpecialOffer>.instance.DisableButtons();
	}
	
	public void UpdateState()
	{
		if(MonoInstance<UI_SpecialOffer>.instance != null)
			MonoInstance<UI_SpecialOffer>.instance.UpdateState();
	}
}
