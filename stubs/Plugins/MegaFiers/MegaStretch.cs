// Stand-in for Mega Fiers' MegaStretch modifier: only the amount BallBounce sets; no mesh is
// deformed.
using UnityEngine;

public class MegaStretch : MonoBehaviour {
	// squash (below 0) or stretch of the mesh
	public float amount;
}
