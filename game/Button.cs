/*
 * Shows the pressed texture while any touch that has not ended or been cancelled is over this
 * GUITexture, and sets clicked to match each frame.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	
	public Texture clickedTexture;
	private Texture unClickedTexture;
	public bool clicked;

	void Start()
	{
		unClickedTexture = guiTexture.texture;
	}

	void Update()
	{
		clicked = false;
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended)
			{	
				if(this.guiTexture.HitTest(touch.position))
				{
					clicked = true;
				}
			}
		}
		
		if(clicked)
		{
			guiTexture.texture = clickedTexture;
		}
		else
		{
			guiTexture.texture = unClickedTexture;
		}
	}
	
}
