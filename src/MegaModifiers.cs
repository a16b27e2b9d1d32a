using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

public enum MeshShapeType { Fill, Tube, Box, Ribbon };

public enum MegaHoseType { Round, Rectangle, DSection };
public enum MegaRubberType { Custom, SoftRubber, HardRubber, Jelly, SoftLatex };
public enum MegaHoseSmooth { SMOOTHALL, SMOOTHNONE, SMOOTHSIDES, SMOOTHSEGS };
public enum MegaIntegrator { Euler, Verlet, VerletTimeCorrected, MidPoint };

public enum MegaHandleType { Position, Free };

public enum MegaFallOff { Gauss, Linear, Point };

public enum MegaAxis { X, Y, Z };
public enum MegaEffectAxis { X, Y, XY };
public enum MegaDeformType { Old, RayCast, NearPoint };

public enum MegaChannel { Red, Green, Blue, Alpha };
public enum MegaAlter { Offset, Scale, Both };
public enum MegaAffect { X, Y, Z, XY, XZ, YZ, XYZ, None };

public enum MegaNormType { Normals, Vertices, Average }
public enum MegaNormalMethod { Unity, Mega };

public enum MegaPaintMode { Add, Subtract, Set, Multiply };

public enum MegaWeightChannel { Red, Green, Blue, Alpha, None }

public enum MegaMorphAnimType { Bezier, Hermite };
public enum MegaRepeatMode { Loop, Clamp, PingPong };

public enum MegaLinkSrc { Position, LocalPosition, Rotation, LocalRotation, Scale, DotRotation, Angle, RotationXY, RotationXZ, RotationYZ };

public enum MegaBlendAnimMode { Replace, Additive };

public enum MegaInterpMethod { None, Linear, Bez };

public enum MegaMeltMat { Ice, Glass, Jelly, Plastic, Custom }

public enum MegaJobType { Modifier, FaceNormalCalc, VertexNormalCalc, FaceTangentCalc, VertexTangentCalc }

public struct MegaModContext
{
	public MegaBox3		bbox;
	public Vector3			Offset;
	public MegaModifiers	mod;
	public GameObject		go;
}
