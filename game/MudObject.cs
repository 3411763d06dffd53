/*
 * A mud splat image. It picks a random sprite on enable and stays fully visible, then fades its
 * alpha to zero over the last fadeOutTime seconds and disables itself after totalLifeTime.
 */
using UnityEngine;

public class MudObject : MonoBehaviour {
	public Sprite[] textures;
	public float dripDistance = 0.5f;
	private float elapsedTime;
	private float startTime;
	public float totalLifeTime;
	public float fadeOutTime;
	private Color newColor;

	// Update is called once per frame
	private void Update () {
		elapsedTime = Time.time - startTime;
		if(elapsedTime >= totalLifeTime){
			gameObject.SetActive(false);
		}

		if(elapsedTime > totalLifeTime - fadeOutTime){
			// Example: lifetime 5 and fade 1; at 4.5 seconds the fraction is 0.5, so alpha is 0.5.
			newColor.a = Mathf.Lerp(1f, 0f, (elapsedTime - (totalLifeTime-fadeOutTime))/ fadeOutTime);
			GetComponent<UnityEngine.UI.Image>().color = newColor;
		}


	}

	private void OnEnable(){
		GetComponent<UnityEngine.UI.Image>().sprite = textures[Random.Range(0, textures.Length)];
		startTime = Time.time;
		newColor = Color.white;
		GetComponent<UnityEngine.UI.Image>().color = newColor;
	}
}
