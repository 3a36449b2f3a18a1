/*
 * Creates the shop UI on demand and forwards calls to it. Init, under a static lock, reuses a
 * child named "UI_Shop" as the UI_Shop instance or builds one from the "UIPrefab/UI_Shop"
 * resource. The other methods pass their calls through to that instance and do nothing when none
 * exists.
 */
using UnityEngine;

public class UI_Shop_Creator : MonoBehaviour , UIBase {

    public UICreator creator = new UICreator();

	private string prefabName = "UI_Shop";
	
	public void Init()
	{
        lock (_lock)
        {
		    this.gameObject.active = true;
		    // When an instance is already registered, no search or creation happens.
		    if(MonoInstance<UI_Shop>.instance == null)
		    {
			    int ccount = transform.childCount;
			    bool beCreat = false;
			    for(int i = 0; i<ccount ; i++)
			    {
				    if(transform.GetChild(i).name.Equals(prefabName))
				    {
					    beCreat = true;
					    MonoInstance<UI_Shop>.instance = transform.GetChild(i).GetComponent <UI_Shop>();
					    break;
				    }
			    }
			    if(!beCreat)
			    {
				    GameObject obj = creator.createUI(transform, "UIPrefab/"+prefabName);
			    }
		    }
        }
    }
	
    private static object _lock = new object();

	public void Show(object param)
	{
		Init();
	    // This call depends on Init having registered an instance.
	    MonoInstance<UI_Shop>.instance.Show(param);
    }
	public void Hide(object param)
	{
		if(MonoInstance<UI_Shop>.instance!=null)
		    MonoInstance<UI_Shop>.instance.Hide(param);
		// When the creator is flagged to destroy, the shop is deactivated at once and its object
		// destroyed rather than left hidden.
		if (creator.willDestroy)
		{
			if(MonoInstance<UI_Shop>.instance!=null) 
				MonoInstance<UI_Shop>.instance.AnimationOutFinished();
			creator.destroyUI();
        }
        // The creator's own object stays active either way.
        this.gameObject.active = true;
	}
	public void EnableButtons()
	{
		if(MonoInstance<UI_Shop>.instance!=null)
		    MonoInstance<UI_Shop>.instance.EnableButtons();
    }
	public void DisableButtons()
	{
		if(MonoInstance<UI_Shop>.instance!=null)
		    MonoInstance<UI_Shop>.instance.DisableButtons();
	}

	public void SetTutorialStep(UIShopTutorialStep tutorialStep)
	{
		if(MonoInstance<UI_Shop>.instance!=null)
			MonoInstance<UI_Shop>.instance.SetTutorialStep(tutorialStep);
	}

	public void UpdateVipDefence()
	{
		if(MonoInstance<UI_Shop>.instance!=null)
			MonoInstance<UI_Shop>.instance.UpdateVipDefence();
	}

}
