using UnityEngine;

public class InitAdmob : MonoBehaviour {
	// Use this for initialization
	private void Start () {
		ShowAds.loadAds();
	
	}
}
