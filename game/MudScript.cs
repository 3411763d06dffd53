/*
 * A trigger that shows a mud overlay on contact. resetTime seconds later it replaces its reference
 * with a new inactive copy of the "Mud" resource, which the next contact enables.
 */
using UnityEngine;

public class MudScript : MonoBehaviour {
	private bool isPlaying;
	public GameObject mudObject;
	private float startTime;
	public float resetTime = 5f;
	// Use this for initialization
	private void Start () {
		mudObject = GameObject.Find("Canvas").transform.GetChild(1).GetChild(3).gameObject;
		mudObject.SetActive(false);
	}
	
	// Update is called once per frame
	private void Update () {	
		if(Time.time - startTime >= resetTime && isPlaying){
			isPlaying = false;
			mudObject = (GameObject)Resources.Load("Mud");
			mudObject.SetActive(false);
			mudObject = ((GameObject)Instantiate(mudObject));
		}
	}

	private void OnTriggerEnter(Collider c){
		Debug.Log(c.name);
		// isPlaying stops repeated contacts from restarting the timer until the reset runs.
		if(!isPlaying){
			isPlaying = true;
			mudObject.SetActive(true);
			startTime = Time.time;
		}
	}
}
