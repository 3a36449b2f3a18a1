using UnityEngine;

public class TestNavAgent2 : MonoBehaviour {

	public NavMeshAgent navMeshAgent;
	private int navMeshLayer;
	private NavMeshHit hit = default(NavMeshHit);
	// Use this for initialization
	void Awake () {
		Debug.Log ("Awake" );
	}
	void Start()
	{
		int layer = NavMesh.GetNavMeshLayerFromName( "Default" );
		// Each nav mesh layer is one bit, e.g. layer 3 gives 0b1000.
		this.navMeshLayer = 1 << layer;
		int layer2 = NavMesh.GetNavMeshLayerFromName( "Jump" );
		// The "& 31" keeps the shift count in 0..31 before the Jump bit is added to the mask.
		this.navMeshLayer |= 1 << (layer2 & 31);
	}
	// Update is called once per frame
	void Update () {
	}
}
