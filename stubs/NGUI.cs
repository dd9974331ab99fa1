// Stand-in for the NGUI kit: only the members that src/ and example/ call. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color;
	public Vector2 localSize;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UISpriteData
{
	public string name;
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData> ();

	public UISpriteData GetSprite (string name)
	{
		return spriteList.Find (s => s.name == name);
	}
}

public class UISlider : MonoBehaviour
{
	public float value;
}

// No animation runs here: a tween only says that it plays.
public class UITweener : MonoBehaviour
{
	public void ResetToBeginning ()
	{
	}
	public void PlayForward ()
	{
		Debug.Log ("tween " + name);
	}
}

public class UIButton : MonoBehaviour
{
	public static UIButton current;
}
