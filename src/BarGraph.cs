using UnityEngine;

public class BarGraph : MonoBehaviour {
	

	public float propertyValue;
	
	
	public Texture barTexture;
	public Texture barSurround;
	public Color outlineColor = new Color(1f,1f,1f,0.5f);
	Rect texPosition;
	Rect texCoords = new Rect(.5f,0,.5f,1);
	Rect borderRect;
	
	public Vector3 posOffset;
	
	
	
	
	public float originalWidth = 1280;  // define here the resolution width you used to do your GUI design
	public float originalHeight = 800; // define here the resolution height you used to do your GUI design
	
	Vector3 scale;

	// Use this for initialization
	void Start () {
	}
		
	void OnGUI() {
		
		// Compute a scale factor depending on the current Screen resolution
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		
		// Set the GUI matrix so that all your GUI controls will be scaled automatically
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		

		// The texture shows a half-width window, so a value of 1 shows its left half and 0 its
		// right half. A value of 0.25 gives an offset of 0.375.
		float xoff = 0.5f * (1f - propertyValue);
		
		texCoords.x = xoff;
		
		GUI.color = new Color(1f,1f,1f,0.5f);
		
		// These are design-space coordinates, because the GUI matrix above scales them to the
		// screen.
		texPosition.center = new Vector2(originalWidth / 2 + posOffset.x, originalHeight * 0.95f + posOffset.y);
		
		borderRect.center = texPosition.center;
		
		texPosition.width = 512f;
		texPosition.height = 32f;
		borderRect.width = barSurround.width;
		borderRect.height = barSurround.height;
		
		outlineColor.a = 0.75f;
		
		GUI.color = outlineColor;
		
		GUI.DrawTextureWithTexCoords(texPosition, barTexture, texCoords);
		
		GUI.color = outlineColor;
		
		GUI.DrawTexture(borderRect, barSurround);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
