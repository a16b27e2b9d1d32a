// Stand-in for Mega Fiers' MegaModifiers, the modifier stack that MegaModContext points at;
// nothing calls it.
using UnityEngine;

public class MegaModifiers : MonoBehaviour {
}
