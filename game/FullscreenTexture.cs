using UnityEngine;

public class FullscreenTexture : MonoBehaviour {
	public float depth;
	public bool keepAspect = true;
	private float aspect;
	private Vector3 newPos;
	// Use this for initialization
	private void Start () {
		newPos = new Vector3(0,0,depth);
	}
	
	// Update is called once per frame
	private void Update () {
		FullScreen();
	}

	private void OnEnable () {
		FullScreen();
	}

	/// <summary>
	/// Sizes the GUITexture to fill the camera height; with keepAspect it is widened to the
	/// texture's aspect and centred, cropping the sides.
	/// </summary>
	private void FullScreen(){

		// update the distance of the gui
		newPos.z = depth;
		// get aspect
		aspect = (float)guiTexture.texture.width / (float)guiTexture.texture.height;
		transform.position = newPos;
		// Example: a 2:1 texture on a 1280x720 view is 1440 wide, diff is 160, so it starts at -80
		// and overhangs by 80 on each side.
		float diff = keepAspect ? ((Camera.main.pixelHeight * aspect) - Camera.main.pixelWidth) : 0;
		guiTexture.pixelInset = new Rect (-diff/2, 0, keepAspect ? Camera.main.pixelHeight * aspect : Camera.main.pixelWidth, Camera.main.pixelHeight);
	}
}
