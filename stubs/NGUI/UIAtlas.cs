// Replacement for the NGUI UI kit: a sprite atlas (its list of sprite names), written from the game's calls.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Atlas holding the sprites UISprite and UISpriteAnimation refer to by name.
/// </summary>
public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}
