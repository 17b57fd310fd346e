// Stand-in for NGUI's UISprite: only the sprite name that menu_btn sets; nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}
