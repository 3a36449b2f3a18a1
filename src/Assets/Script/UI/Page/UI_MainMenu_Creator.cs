/*
 * Provides the single UI_MainMenu page on demand and forwards UIBase and helper calls to it. Init,
 * under a static lock, looks for a child named UI_MainMenu and uses it as the instance; failing
 * that, it has the UICreator build the page from the UIPrefab path. Show always runs Init first,
 * while the other forwarding methods do nothing when no instance exists. Hide may also tear the
 * page down, and it leaves this holder object active.
 */
using UnityEngine;
using System;

public class UI_MainMenu_Creator : MonoBehaviour,UIBase{

	public UICreator creator = new UICreator ();

	private static System.Object _lock = new System.Object ();
	private string prefabName = "UI_MainMenu";
	public void Init(){
		lock (_lock) {
			// The holder is activated before searching so the page below it can be found or
			// created in an active parent.
			gameObject.active = true;
			if (MonoInstance<UI_MainMenu>.instance == null) {
				int childCount = transform.childCount;
				bool find = false;
				for (int i = 0; i < childCount; ++i) {
					if(transform.GetChild(i).name.Equals(prefabName)){
						find = true;
						// The found child's UI_MainMenu component becomes the shared instance, and
						// the first match ends the search.
						MonoInstance<UI_MainMenu>.instance = transform.GetChild(i).GetComponent<UI_MainMenu>();
						break;
					}
				}
				if(find == false)
					creator.createUI (transform,"UIPrefab/"+prefabName);
			}
		}
	}

	public void Show (object param)
	{
		Init ();
		MonoInstance<UI_MainMenu>.instance.Show (param);
	}
	
	public void Hide (object param)
	{
		if(MonoInstance<UI_MainMenu>.instance != null){
			MonoInstance<UI_MainMenu>.instance.Hide(param);
		}
		if (creator.willDestroy) {//销毁的时候才调用
			if(MonoInstance<UI_MainMenu>.instance != null){
				// The UI is destroyed next, so the hide-animation callback is run directly to end
				// the tutorial and deactivate the page.
				MonoInstance<UI_MainMenu>.instance.AnimationOutFinished();
			}
			creator.destroyUI ();
		}
		// The holder stays active so a later Show can run Init again.
		gameObject.active = true;
	}
	
	public void EnableButtons ()
	{
		if(MonoInstance<UI_MainMenu>.instance != null){
			MonoInstance<UI_MainMenu>.instance.EnableButtons();
		}
	}
	
	public void DisableButtons ()
	{
		if(MonoInstance<UI_MainMenu>.instance != null){
			MonoInstance<UI_MainMenu>.instance.DisableButtons();
		}
	}
	
	public void CheckSpecialOffer ()
	{
		if(MonoInstance<UI_MainMenu>.instance != null){
			MonoInstance<UI_MainMenu>.instance.CheckSpecialOffer();
		}
	}
	
	public void UpdateAchievementPoint ()
	{
		if(MonoInstance<UI_MainMenu>.instance != null){
			MonoInstance<UI_MainMenu>.instance.UpdateAchievementPoint();
		}
	}
	
	public void UpdateSevenBonusPoint ()
	{
		if(MonoInstance<UI_MainMenu>.instance != null){
			MonoInstance<UI_MainMenu>.instance.UpdateSevenBonusPoint();
		}
	}
	
	public void ButtonStartClicked ()
	{
		if(MonoInstance<UI_MainMenu>.instance != null){
			MonoInstance<UI_MainMenu>.instance.ButtonStartClicked();
		}
	}
}
