/*
 * Shows the music toggle state: trueTexture when Settings.musicVolume is exactly 1, otherwise
 * falseTexture. It is rechecked on enable and every frame, so changes made elsewhere show up at
 * once.
 */
using UnityEngine;

public class MusicToggle : MonoBehaviour {

	public bool clicked = false;

	public float size = 80;
	public Sprite falseTexture;
	public Sprite trueTexture;

	private Rect newInset;
	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
		UpdateToggle();
	}

	private void OnEnable(){
		clicked = Settings.musicVolume == 1f;
		UpdateToggle();
	}

	private void UpdateToggle(){
		clicked = Settings.musicVolume == 1f;
		if(clicked){
			GetComponent<UnityEngine.UI.Image>().sprite = trueTexture;
		} else {
			GetComponent<UnityEngine.UI.Image>().sprite = falseTexture;
		}
	}
}
