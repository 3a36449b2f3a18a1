/*
 * Plays the box-opening scene and then hands over to the reward panel. Show activates the object,
 * picks a material for both box meshes by box ID and starts the animations. Update then steps a
 * small state machine on a real-time timer, so the sequence runs even when Time.timeScale is zero.
 * After about 1.9 seconds (1.3 + 0.1 + 0.5) it hides itself and calls Show on UI_Shop_BoxInfo_Get
 * with the same ID.
 */
using UnityEngine;

public class UI_Shop_BoxOpen : MonoBehaviour {

	/// <summary>
	/// The states run in declared order: wait for the box animation, wait a short delay, play the
	/// particles, then finish.
	/// </summary>
	enum OpenBoxState
	{
		OpenningBox,
		ShowBoxEffect,
		ShowParticle,
		WaitingFinish
	};
	
	public UI_Shop_BoxInfo_Get uiBoxGet;	

	// Material
	public Material WoodenMat;
	public Material BrozenMat;
	public Material SivlerMat;
	public Material GoldenMat;
	
	public MeshRenderer BoxRender1;
	public MeshRenderer BoxRender2;
	private Vector3 BoxRender1InitPos = Vector3.zero;
	private Vector3 BoxRender1InitEaglur = Vector3.zero;
	/// <summary>
	/// This starting pose is restored on every opening, since the box animation moves both meshes.
	/// </summary>
	private Vector3 BoxRender2InitPos = new Vector3(0.0f,0.618f,-0.476f);
	private Vector3 BoxRender2InitEaglur = Vector3.zero;
	public AnimationIgnoreTimescale BoxAnimation;
	public AnimationIgnoreTimescale effectAnimation;	// Box Effect
	
	public GameObject boxEffect;
	public ParticleIgnoreTimeScale particle1;
	public ParticleIgnoreTimeScale particle2;

	/// <summary>
    ///  Internal
	/// </summary>
	int boxID;
	FlexibleRealTimeRegulator m_tTimeRegulator = new FlexibleRealTimeRegulator();
	OpenBoxState openBoxState;
	
	public void Show(int _BoxID)
	{
		boxID        = _BoxID;

		this.gameObject.SetActiveRecursively(true);
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		
		ShowBoxOpen(_BoxID);
		
		EnableButtons();
	}
	
	void Update()
	{
		// Each timed state waits for IsTimeEnd, then moves on and arms the timer for the next
		// state.
		switch(openBoxState)
		{
		case OpenBoxState.OpenningBox:
			if(m_tTimeRegulator.IsTimeEnd())
			{
				openBoxState = OpenBoxState.ShowBoxEffect;
				m_tTimeRegulator.ResetPeriodTime(0.1f);
			}
			break;
		case OpenBoxState.ShowBoxEffect:
			if(m_tTimeRegulator.IsTimeEnd())
			{
				boxEffect.SetActiveRecursively(true);

				particle1.gameObject.SetActiveRecursively(true);
				particle2.gameObject.SetActiveRecursively(true);
				particle1.Play(1.5f);
				particle2.Play(1.5f);
	
				openBoxState = OpenBoxState.ShowParticle;
				m_tTimeRegulator.ResetPeriodTime(0.5f);

			}
			break;
		case OpenBoxState.ShowParticle:
			if(m_tTimeRegulator.IsTimeEnd())
			{
				openBoxState = OpenBoxState.WaitingFinish;
			}
			break;
		// Hiding deactivates the object, which stops Update, so the reward panel is shown only
		// once per opening.
		case OpenBoxState.WaitingFinish:
			this.Hide();
			uiBoxGet.Show(boxID);
			break;
		}
	}
		
	private void ShowBoxOpen(int _BoxID)
	{
		this.gameObject.SetActiveRecursively(true);
		
		BoxRender1.transform.localPosition = BoxRender1InitPos;
		BoxRender1.transform.localEulerAngles = BoxRender1InitEaglur;
		BoxRender2.transform.localPosition = BoxRender2InitPos;
		BoxRender2.transform.localEulerAngles = BoxRender2InitEaglur;
		// IDs 0 to 3 select wooden, bronze, silver and gold; any other ID keeps the materials from
		// the previous opening.
		switch(_BoxID)
		{
		case 0:
			BoxRender1.sharedMaterial = WoodenMat;
			BoxRender2.sharedMaterial = WoodenMat;
			break;
		case 1:
			BoxRender1.sharedMaterial = BrozenMat;
			BoxRender2.sharedMaterial = BrozenMat;
			break;
		case 2:
			BoxRender1.sharedMaterial = SivlerMat;
			BoxRender2.sharedMaterial = SivlerMat;
			break;
		case 3:
			BoxRender1.sharedMaterial = GoldenMat;
			BoxRender2.sharedMaterial = GoldenMat;
			break;
		}
		
		/// These animation is ignoring Time.timeScale.
		BoxAnimation.Play("BoxAnimation",false,false);
		effectAnimation.Play("FX_LightTurning",false,false);
		// The particles and the effect stay off until ShowBoxEffect turns them on.
		particle1.gameObject.SetActiveRecursively(false);
		particle2.gameObject.SetActiveRecursively(false);
		boxEffect.SetActiveRecursively(false);

		// Resetting the timer and state here restarts the sequence even if an earlier opening had
		// not finished.
		m_tTimeRegulator.ResetPeriodTime(1.3f);
		openBoxState = OpenBoxState.OpenningBox;
	}
	
	public void Hide()
	{
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);

		this.gameObject.SetActiveRecursively(false);
	}
	
	public void AnimationOutFinished()
	{
		this.gameObject.SetActiveRecursively(false);
	}

	public void EnableButtons()
	{
	}
	
	public void DisableButtons()
	{
	}
	public void KeyEscapeClicked()
	{
		if(this.gameObject.active == true)
		{
		}
	}
	
	private void ButtonOnClicked(GameObject button)
	{
	}	
}
