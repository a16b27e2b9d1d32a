using UnityEngine;
 
[ExecuteInEditMode]
public class BallBounce : MonoBehaviour 
{
	public float radius           = 1f;				//the radius of the ball 1 = no squashing
	public float spring           = 10f;			//how strong is the spring between floor and ball
	public float py               = 1f;				//current height
	public float mass             = 1f;				//mass of the ball
	public float timescale        = 1f;				//bounce speed
	public float ground           = 0f;				//where is the ground height
	public float vel              = 0f;				//current velocity of the ball
	private MegaStretch mod            = null;
	private MegaModifyObject modobj    = null;

	private void FixedUpdate()
	{
		float dt = Time.fixedDeltaTime * timescale;
		
		float acc = -9.81f;									//gravity
		
		if ( py < ground)									//simulate spring between ground and ball
		{
			 // Below ground the push grows with depth. With spring 10, mass 1 and depth 0.1, acc
			 // gains 1.
			 acc += spring * (ground - py) / mass;
		}
		
		vel += acc*dt;
		py += vel*dt;
	}
	
	private void Update()
	{
		if ( !mod )																	//just find the mod
		{
			mod = GetComponent<MegaStretch>();
			modobj = GetComponent<MegaModifyObject>();
		}
		
		if ( mod )
		{
			Vector3 p = transform.position;

			// val is 0 above ground and minus the depth below it. With depth 0.2 and radius 1,
			// amount becomes -0.2.
			float val = py - ground;
			
			if ( val > 0.0f )
				val = 0.0f;
			
			float newy = py;
				
			if ( py < ground)
				newy = ground;
				
			// mod.amount still holds last frame's value. So the frame where the ball leaves the
			// ground keeps the modifier on and applies the zero.
			if ( mod.amount == 0f && val == 0f)
			{
				modobj.enabled = false;
			}
			else
			{
				modobj.enabled = true;
			}
			
			mod.amount = val/radius;				//update the amount of stretch in the mod
			p.y = newy;								// new height
			
			transform.position = p;
		}
	}
}
