// Stand-in for Mega Fiers' MegaModifyObject, which applies an object's modifiers to its mesh;
// BallBounce only enables and disables it.
using UnityEngine;

public class MegaModifyObject : MonoBehaviour {
}
