// Stand-in for Mega Fiers' PathFollow, which moves its object along a MegaShape; only the target
// PlaneGenV2 sets.
using UnityEngine;

public class PathFollow : MonoBehaviour {
	// the path to follow
	public MegaShape target;
}
