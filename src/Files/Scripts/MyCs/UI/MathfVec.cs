/*
 * Static helpers that scale weapon stats to 0..1 for a chart, read device and server clocks, and
 * test an hour window. They also snap points to the navmesh and turn a direction about the
 * vertical axis.
 */
using UnityEngine;

public class MathfVec
{
    // the weapon pentagon's axes, 0..1
    public static float GetPower01(float gun_atk)
    {
        // E.g. attack 150 gives 0.75, and 200 or more gives 1.
        return Mathf.Clamp01(gun_atk / 200.0f);
    }
    public static float GetAMMD01(float bullet_num)
    {
        return Mathf.Clamp01(bullet_num / 30.0f);
    }
    public static float GetReload01(float reload_time)
    {
        // Shorter is better here: 0.5 s gives 0.75, and 2 s or more gives 0.
        return Mathf.Clamp01(1.0f - reload_time / 2.0f);
    }
    public static float GetShootBetweenTime01(float shoot_time)
    {
        return Mathf.Clamp01(1.0f - shoot_time / 2.0f);
    }
    public static float GetShootRange01(float gun_range)
    {
        return Mathf.Clamp01(gun_range / 100.0f);
    }

    // the device's clock
    public static int GetNativeDayTime()
    {
        return (int)(System.DateTime.Now - new System.DateTime(1970, 1, 1)).TotalDays;
    }
    public static long GetNativeSeconds()
    {
        return System.DateTimeOffset.Now.ToUnixTimeSeconds();
    }

    // the server's clock (the SDK gives milliseconds), 0 until it is known
    public static bool ServeTimeReady()
    {
        return AndroidUnityInteract.GetServeTime() > 0;
    }
    public static long GetServeSecondsTime()
    {
        // Integer division drops the leftover milliseconds.
        return AndroidUnityInteract.GetServeTime() / 1000;
    }
    public static int GetServeDayTime()
    {
        return (int)(GetServeSecondsTime() / 86400);
    }

    // the hour of the day lies between the two (which may wrap past midnight)
    public static bool IsTimeValid(float earliest_hour, float latest_hour)
    {
        int hour = System.DateTime.Now.Hour;
        if (earliest_hour <= latest_hour)
            return hour >= earliest_hour && hour <= latest_hour;
        return hour >= earliest_hour || hour <= latest_hour;
    }

    public static bool SampleNavMesh(Vector3 center, int mask, ref Vector3 result, float range)
    {
        NavMeshHit hit;
        if (!NavMesh.SamplePosition(center, out hit, range, mask))
            return false;
        result = hit.position;
        return true;
    }
    public static bool SampleNavMesh(ref Vector3 position, int mask)
    {
        // The position is both the centre and the result, so it is replaced only when a navmesh
        // point lies within 1 unit.
        return SampleNavMesh(position, mask, ref position, 1.0f);
    }

    public static Vector3 TurnVec3WithAngle(Vector3 dir, int angle, RotatePlane plane)
    {
        // E.g. forward turned by 90 degrees becomes right.
        return Quaternion.AngleAxis(angle, Vector3.up) * dir;
    }
}
