/*
 * Maps on-screen button press and release events onto input flags of the Motorcycle_Controller on
 * the object named "Motorcycle". Start finds it only in race scenes (build index above 1), and
 * every handler repeats the lookup if the reference is missing. Press handlers set a flag and
 * release handlers clear it.
 */
using UnityEngine;

public class NGUIButton : MonoBehaviour {

		private Motorcycle_Controller thePlayer;

		// Use this for initialization
		private void Start () {
			if(!thePlayer && Application.loadedLevel > 1){
				thePlayer = GameObject.Find("Motorcycle").GetComponent<Motorcycle_Controller>();
			}
		}
		public void Left(){
			if(!thePlayer){
				thePlayer = GameObject.Find("Motorcycle").GetComponent<Motorcycle_Controller>();
			}
			// leftORrightPressed stays true while either side is held.
			thePlayer.leftORrightPressed = true;
			thePlayer.left = true;
		}
		public void Right(){
			if(!thePlayer){
				thePlayer = GameObject.Find("Motorcycle").GetComponent<Motorcycle_Controller>();
			}
			thePlayer.leftORrightPressed = true;
			thePlayer.right = true;
		}
		
		public void NotLeft(){
			if(!thePlayer){
				thePlayer = GameObject.Find("Motorcycle").GetComponent<Motorcycle_Controller>();
			}
			thePlayer.left = false;
			// Releasing one side clears leftORrightPressed only if the other side is not held.
			if(!thePlayer.right){
				thePlayer.leftORrightPressed = false;
			}
		}
		
		public void NotRight(){
			if(!thePlayer){
				thePlayer = GameObject.Find("Motorcycle").GetComponent<Motorcycle_Controller>();
			}
			thePlayer.right = false;
			if(!thePlayer.left){
				thePlayer.leftORrightPressed = false;
			}
		}
		
		public void Accelerate(){
			if(!thePlayer){
				thePlayer = GameObject.Find("Motorcycle").GetComponent<Motorcycle_Controller>();
			}
			thePlayer.accelerate = true;
		}
		public void NotAccelerate(){
			if(!thePlayer){
				thePlayer = GameObject.Find("Motorcycle").GetComponent<Motorcycle_Controller>();
			}
			thePlayer.accelerate = false;
		}
		
		public void Brake(){
			if(!thePlayer){
				thePlayer = GameObject.Find("Motorcycle").GetComponent<Motorcycle_Controller>();
			}
			thePlayer.brake = true;
		}
		public void NotBrake(){
			if(!thePlayer){
				thePlayer = GameObject.Find("Motorcycle").GetComponent<Motorcycle_Controller>();
			}
			thePlayer.brake = false;
		}
		
		/// <summary>
		/// Goes through TogglePause, so presses during the countdown or within half a second of the
		/// last toggle do nothing.
		/// </summary>
		public void Pause(){
			Menus.TogglePause();
		}

}
