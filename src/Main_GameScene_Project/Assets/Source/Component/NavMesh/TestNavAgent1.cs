using UnityEngine;

/// <summary>
/// 测试导航系统
/// 参考： http://forum.unity3d.com/threads/89496-NavMesh-Agent-Update-the-NavMesh-agent-s-destination
/// </summary>
public class TestNavAgent1 : MonoBehaviour
{
    public NavMeshAgent navAgent;

    // Two example positions
    public Vector3  pos1 = new Vector3(0.0f, 0.0f, 0.0f);
    public Vector3  pos2 = new Vector3(0.0f, 0.0f, 3.281286f);

    // Current destination
    Vector3 currentDest = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        // The agent is off while the transform moves, so re-enabling it places the agent at pos1
        // instead of its old spot.
        navAgent.enabled = false;
        transform.position = pos1;
        navAgent.enabled = true;

        navAgent.SetDestination(pos1);
        currentDest = pos1;
    }

    // Update is called once per frame
    void Update()
    {
    }

}
