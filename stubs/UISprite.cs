// Stand-in for the third-party UI kit's sprite and atlas (UISprite, its atlas and spriteList):
// the members the game's scripts call, nothing drawn.
using System.Collections.Generic;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public UIAtlas atlas;
}

public class UIAtlas
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UISpriteData
{
	public string name;
}
