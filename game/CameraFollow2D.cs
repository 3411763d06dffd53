using UnityEngine;

public class CameraFollow2D : MonoBehaviour
{
	
	public Transform target;
	private Transform cam;
	// Use this for initialization
	void Start ()
	{
		cam = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Follows the target's x and y and keeps the camera's own z depth.
		cam.position = new Vector3 (target.position.x, target.position.y, cam.position.z);
	}
}
