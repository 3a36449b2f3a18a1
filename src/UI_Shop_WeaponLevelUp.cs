/*
 * Plays a short level-up particle effect, then hides itself. Show activates the object, starts a
 * 0.5-second timer and plays both particle systems. While in ShowingParticle, Update polls the
 * timer; when it ends, the state returns to Null and the object is deactivated.
 */
using UnityEngine;

public class UI_Shop_WeaponLevelUp : MonoBehaviour
{
    enum LevelUpState
    {
        Null,
        ShowingParticle,
    }

    public ParticleIgnoreTimeScale particle1;
    public ParticleIgnoreTimeScale particle2;


    private LevelUpState openBoxState = LevelUpState.Null;

    FlexibleRealTimeRegulator m_tTimeRegulator = new FlexibleRealTimeRegulator();

    public void Show()
    {
        gameObject.SetActiveRecursively(true);

        ShowWeaponLevelUp();
    }

    void Update()
    {
        switch (openBoxState)
        {
            case LevelUpState.Null:
                break;
            case LevelUpState.ShowingParticle:
                if (m_tTimeRegulator.IsTimeEnd())
                {
                    openBoxState = LevelUpState.Null;
                    Hide();
                }
                break;
        }
    }

    void ShowWeaponLevelUp()
    {
        gameObject.SetActiveRecursively(true);
        // The timer length and the Play arguments are separate values, and the object hides when
        // the timer ends, not when the particles finish.
        m_tTimeRegulator.ResetPeriodTime(0.5f);
        openBoxState = LevelUpState.ShowingParticle;

        particle1.Play(0.5f);
        particle2.Play(0.3f);
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }

}
