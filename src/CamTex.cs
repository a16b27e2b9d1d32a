using UnityEngine;

public class CamTex : MonoBehaviour {
	
	public WebCamTexture tex;
	public WebCamDevice[] dev;
	

	// Use this for initialization
	void Start () {
	
		dev = WebCamTexture.devices;
		for(int i = 0; i< dev.Length;i++)
		{
			print(dev[i].name);	
		}
		// Needs at least one camera, or indexing the first device throws.
		tex = new WebCamTexture(dev[0].name, 640, 480, 24);
		tex.Play();
		gameObject.GetComponent<GUITexture>().texture = tex;
	}
	
	void OnDestroy(){
		// Stops the capture so the camera is released.
		tex.Stop();	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
