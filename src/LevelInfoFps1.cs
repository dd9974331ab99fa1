/*
 * Shows or hides its own object, reached through a static instance that Awake sets.
 */
using UnityEngine;

// The hostage briefing panel.
public class LevelInfoFps1 : MonoBehaviour {

	public static LevelInfoFps1 levelInfoFps1;

	void Awake ()
	{
		levelInfoFps1 = this;
	}
	public void ShowLevelInfo(bool b)
	{
		gameObject.SetActive (b);
	}
}
