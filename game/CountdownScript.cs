/*
 * Runs a 3-2-1 countdown after a touch or Escape starts it, showing one digit object at a time and
 * playing a sound at each step. At zero it hides itself and resumes play through Menus; OnEnable
 * rearms it each time it is shown.
 */
using UnityEngine;

public class CountdownScript : MonoBehaviour {

	public GameObject three;
	public GameObject two;
	public GameObject one;
	public bool running;
	private int time = 3;
	private float lastSecond;

	public AudioClip theSound;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if((Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetKeyDown(KeyCode.Escape)) 
		{
			if(!running)
			{
				// Real time keeps the countdown moving even while Time.timeScale is zero.
				lastSecond = Time.realtimeSinceStartup;
				running = true;
			}
		}
		if(Time.realtimeSinceStartup - lastSecond > 1 && !Menus.loading && running)
		{
			time --;
			lastSecond = Time.realtimeSinceStartup;
			Camera.main.audio.PlayOneShot(theSound);
		}
		switch (time) 
		{
		case (4):
			three.SetActive(false);
			two.SetActive(false);
			one.SetActive(false);
			break;
		case (3):
			three.SetActive(true);
			two.SetActive(false);
			one.SetActive(false);
			break;
		case (2):
			three.SetActive(false);
			two.SetActive(true);
			one.SetActive(false);
			break;
		case (1):
			three.SetActive(false);
			two.SetActive(false);
			one.SetActive(true);
			break;
		case (0):
			three.SetActive(false);
			two.SetActive(false);
			one.SetActive(false);
			gameObject.SetActive(false);
			Menus.whichMenu = Menus.WhichMenu.Pause;
			Menus.showMenu = false;
			Menus.isPaused = false;
			break;
		}
	}

	void OnEnable()
	{
		running = false;
		time = 3;
	}

}
