/*
 * Picks a random sprite name from its UISprite's atlas on start; Done destroys the object.
 */
using UnityEngine;

public class MudObjectNGUI : MonoBehaviour {
	// Use this for initialization
	private void Start () {
		UISprite sprite = GetComponent<UISprite>();
		sprite.spriteName = sprite.atlas.spriteList[Random.Range(0,sprite.atlas.spriteList.Count)].name;
	}

	private void Done () {
		Destroy(gameObject);
	}
}
