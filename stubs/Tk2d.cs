// Stand-ins for 2D Toolkit's sprite, text mesh and toggle button: they keep the sprite name, text
// and state that they were given; nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public string spriteName;

	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
}

public class tk2dUIToggleButton : MonoBehaviour
{
	public bool IsOn;
}
