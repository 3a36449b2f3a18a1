/*
 * Play rewinds the effect and starts a budget of real seconds; each Update then re-simulates the
 * system from its start up to the total real time played, and stops it once the budget is spent.
 */
using UnityEngine;

// 在暂停（timeScale 为 0）时也按真实时间播放粒子
public class ParticleIgnoreTimeScale : MonoBehaviour
{
    public ParticleSystem particle;

    private float playTime;
    private float leftTime;
    private float lastTime;

    public void Play(float time)
    {
        playTime = 0f;
        leftTime = time;
        lastTime = Time.realtimeSinceStartup;
        particle.Simulate(0f, true, true);
    }

    void Update()
    {
        if (leftTime <= 0f)
        {
            return;
        }
        float delta = Time.realtimeSinceStartup - lastTime;
        lastTime = Time.realtimeSinceStartup;
        playTime += delta;
        leftTime -= delta;
        particle.Simulate(playTime, true, true);
        if (leftTime <= 0f)
        {
            particle.Stop();
        }
    }
}
