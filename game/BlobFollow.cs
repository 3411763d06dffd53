using UnityEngine;

public class BlobFollow : MonoBehaviour {

	public GameObject target;

	private Vector3 newPos;

	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
		newPos = target.transform.position;

		// Keeps the marker 5 units above the target every frame.
		newPos.y = newPos.y + 5f;

		transform.position = newPos;
	}
}
