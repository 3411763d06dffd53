/*
 * Detects what the rider's body touches and turns it into a win, a saved checkpoint or a crash,
 * keeping checkpoint data in EncryptedPlayerPrefs. Start sets up three audio sources, then either
 * restores the saved checkpoint or zeroes the saved and live time and score. State is shared
 * through static fields of Motorcycle_Controller, Menus and this class, and both a finish and a
 * crash show the menu one second later through ShowMenu.
 */
using UnityEngine;
using System.Collections;

public class BodyTrigger : MonoBehaviour
{
	private Motorcycle_Controller motorcycle;
	public AudioClip bonesCrackSound;
	public AudioClip hitSound;
	public AudioClip oohCrowdSound;
	private AudioSource bonesCrackSC;
	private AudioSource hitSC;
	private AudioSource oohCrowdSC;

	public Color winTextColor;
	public Color crashTextColor;

	public LevelSettings theLevel;

	public static bool finish=false;
	
	private static float _checkPointTime;
	/// <summary>
	/// Each read reloads the value from EncryptedPlayerPrefs, and each write updates both the field
	/// and the store.
	/// </summary>
	public static float checkPointTime
	{
		get
		{
			_checkPointTime = EncryptedPlayerPrefs.GetFloat("checkPointTime");
			return _checkPointTime;
		}
		set
		{
			_checkPointTime = value;
			EncryptedPlayerPrefs.SetFloat("checkPointTime", value);
		}
	}
	
	private static int _checkPointScore;
	public static int checkPointScore
	{
		get
		{
			_checkPointScore = EncryptedPlayerPrefs.GetInt("checkPointScore");
			return _checkPointScore;
		}
		set
		{
			_checkPointScore = value;
			EncryptedPlayerPrefs.SetInt("checkPointScore",value);
		}
	}
	
	private static int _loadCheckPoint;
	/// <summary>
	/// The getter returns only the in-memory field and does not read the store; the setter writes
	/// both.
	/// </summary>
	public static int loadCheckPoint
	{
		get
		{
			return _loadCheckPoint;
		}
		set
		{
			_loadCheckPoint = value;
			EncryptedPlayerPrefs.SetInt("loadCheckPoint",value);
		}
	}
	
	private static Vector3 _checkPos;
	/// <summary>
	/// The position is stored as three floats under separate X, Y and Z keys and rebuilt on every
	/// read.
	/// </summary>
	public static Vector3 checkPos
	{
		get
		{
			_checkPos = new Vector3(
				EncryptedPlayerPrefs.GetFloat("CheckPointX"),
				EncryptedPlayerPrefs.GetFloat("CheckPointY"),
				EncryptedPlayerPrefs.GetFloat("CheckPointZ"));
			
			return _checkPos;
		}
		set
		{
			_checkPos = value;
			EncryptedPlayerPrefs.SetFloat("CheckPointX",value.x);
			EncryptedPlayerPrefs.SetFloat("CheckPointY",value.y);
			EncryptedPlayerPrefs.SetFloat("CheckPointZ",value.z);
		}
	}
	
	IEnumerator ShowMenu()
	{
		yield return new WaitForSeconds(1f);	
		Menus.showMenu = true;
	}

	void Start()
	{
		motorcycle = transform.root.GetComponent<Motorcycle_Controller>();
		theLevel = GameObject.Find("Level Settings").GetComponent<LevelSettings>();
		finish = false;
		// Without this, contact with the parent's collider would reach the final branch of
		// OnTriggerEnter and crash the rider.
		Physics.IgnoreCollision(this.collider, this.transform.parent.collider);
		bonesCrackSC = gameObject.AddComponent<AudioSource>();
		hitSC = gameObject.AddComponent<AudioSource>();
		oohCrowdSC = gameObject.AddComponent<AudioSource>();

		bonesCrackSC.playOnAwake = false;
		hitSC.playOnAwake = false;
		oohCrowdSC.playOnAwake = false;

		bonesCrackSC.rolloffMode = AudioRolloffMode.Linear;
		hitSC.rolloffMode = AudioRolloffMode.Linear;
		oohCrowdSC.rolloffMode = AudioRolloffMode.Linear;

		bonesCrackSC.clip = bonesCrackSound;
		hitSC.clip = hitSound;
		oohCrowdSC.clip = oohCrowdSound;

		// A value of 1 restores the saved position, score and time; any other value resets the
		// saved checkpoint and the live time and score to zero.
		if(loadCheckPoint == 1)
		{
			goToCheckPoint(checkPos, checkPointScore, checkPointTime);
		}
		else
		{
			checkPos = Vector3.zero;
			checkPointScore = 0;
			checkPointTime = 0;
			Motorcycle_Controller.time = 0;
			Motorcycle_Controller.score = 0;
		}


	}
	
	/// <summary>
	/// Finish and Checkpoint count only before a crash. Hazard-tagged triggers do nothing. Any
	/// other trigger crashes the rider once, unless the rider has finished.
	/// </summary>
	void OnTriggerEnter(Collider obj)
	{
		if(obj.gameObject.tag == "Finish" && Motorcycle_Controller.crash == false)
		{
			Score.highScore = (float) Motorcycle_Controller.time;
			theLevel.setStars(Score.highScore);
			Menus.whichMenu = Menus.WhichMenu.Win;
			StartCoroutine(ShowMenu());
			finish = true;
			Motorcycle_Controller.isControllable = false;
			motorcycle.rearWheel.rigidbody.freezeRotation = true;
		}
		else if(obj.gameObject.tag == "Checkpoint" && Motorcycle_Controller.crash == false)
		{
			// This saves the body's own position, which goToCheckPoint later applies to the object
			// named Motorcycle.
			checkPos = transform.position;
			checkPointTime = (float) Motorcycle_Controller.time;
			checkPointScore = Motorcycle_Controller.score;
			// This makes the next Start restore this checkpoint instead of resetting.
			loadCheckPoint = 1;
		}
		else if(obj.gameObject.tag == "Hazard")
		{

		}
		else
		{
			doCrash();
		}
	}
	
	/// <summary>
	/// Static, so it runs without an instance; it finds the bike by name, and the score arrives as
	/// a float and is truncated to int.
	/// </summary>
	public static void goToCheckPoint(Vector3 position, float pointScore, float pointTime)
	{
		GameObject bike = GameObject.Find("Motorcycle");
		bike.transform.position = position;
		Motorcycle_Controller.time = pointTime;
		Motorcycle_Controller.score = (int) pointScore;
	}

	public void doCrash() {
		// The crash and finish flags make calls do nothing after the first crash or a finish.
		if(Motorcycle_Controller.crash == false && !finish)
		{
			Menus.whichMenu = Menus.WhichMenu.Lose;
			StartCoroutine(ShowMenu());
			Motorcycle_Controller.crash = true;
			bonesCrackSC.volume = Settings.volume;
			hitSC.volume = Settings.volume;
			oohCrowdSC.volume = Settings.volume;
			bonesCrackSC.Play();
			hitSC.Play();
			oohCrowdSC.Play();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
