using UnityEngine;

/// <summary>
/// The bike on the object "Motorcycle": runs the race clock and turns the on-screen controls into
/// torque on the rear wheel and on the bike while it is controllable and not crashed.
/// </summary>
public class Motorcycle_Controller : MonoBehaviour {

	public static double time;

	public static int score;

	public static bool crash;

	public static bool isControllable;

	public GameObject rearWheel;

	public bool left;
	public bool right;
	public bool leftORrightPressed;
	public bool accelerate;
	public bool brake;

	public float accelerateTorque = 300f;
	public float leanTorque = 100f;

	// Use this for initialization
	private void Start () {
		isControllable = true;
		crash = false;
	}

	// Update is called once per frame
	private void Update () {
		// Nothing runs in the countdown or while paused.
		if(!isControllable || crash || Menus.isPaused){
			return;
		}
		time += Time.deltaTime;
		if(accelerate){
			rearWheel.rigidbody.AddTorque(Vector3.forward * (-accelerateTorque * Time.deltaTime));
		}
		if(brake){
			rearWheel.rigidbody.angularVelocity = Vector3.zero;
		}
		if(left){
			rigidbody.AddTorque(Vector3.forward * (leanTorque * Time.deltaTime));
		}
		if(right){
			rigidbody.AddTorque(Vector3.forward * (-leanTorque * Time.deltaTime));
		}
	}
}
