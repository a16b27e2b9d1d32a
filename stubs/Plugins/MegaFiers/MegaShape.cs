// Stand-in for Mega Fiers' MegaShape, a spline path in the scene; PlaneGenV2 only hands it to
// PathFollow.
using UnityEngine;

public class MegaShape : MonoBehaviour {
}
