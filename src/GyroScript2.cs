/*
 * Turns the object to follow the device's gyroscope attitude and can show raw sensor readings on
 * screen. Start enables the gyro and compass and picks offsets by platform; Update then rebuilds
 * the rotation from the current attitude every frame, so nothing accumulates between frames.
 */
using UnityEngine;

public class GyroScript2 : MonoBehaviour {

    public bool showinfo = false;
	
	double _lastCompassUpdateTime = 0;
    Quaternion _correction        = Quaternion.identity;
    Quaternion _targetCorrection  = Quaternion.identity;
    Quaternion _compassOrientation = Quaternion.identity;

    Quaternion _gravityOffset = Quaternion.identity;
    Quaternion _gyroOffset    = Quaternion.identity;
	
	private string deviceType = "none";

    void OnGUI()
    {
	    if (showinfo){	
			GUIUtility.ScaleAroundPivot(new Vector2(2,2), new Vector2(0,0));
			GUI.contentColor = Color.cyan;
	        GUI.Label(new Rect(10, 10, 600, 600), Input.gyro.attitude.ToString());
	        GUI.Label(new Rect(10, 30, 600, 600), Input.compass.rawVector.normalized.ToString());
			GUIUtility.ScaleAroundPivot(new Vector2(1,1), new Vector2(0,0));
	        GUI.Label(new Rect(10, 50, 600, 600), Input.gyro.gravity.normalized.ToString());
	        GUI.Label(new Rect(10, 70, 600, 600), deviceType);
	    }
	}

	void Start () {
		
		Input.gyro.enabled    = true;
		Input.compass.enabled = true;

        // Both branches set the same offsets, so only the label text differs between iOS and other
        // platforms.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
			deviceType = "iOS";
            _gravityOffset = Quaternion.Euler(0,0,0);
            _gyroOffset    = Quaternion.Euler(90, 0, 0);
        }
        else
        {
			deviceType = "Android";
            _gravityOffset = Quaternion.Euler(0, 0, 0);
            _gyroOffset    = Quaternion.Euler(90, 0, 0);
        }
		
		
		

    }

    void Update () {	
    
        
        // Order matters with quaternions: the 90° offset on the left is applied about world axes,
        // while the 180° roll on the right turns about the device's own z axis.
        transform.rotation = _gyroOffset * Input.gyro.attitude * Quaternion.Euler(0, 0, 180);
       
		
    }

}
