/*
 * Shows or hides its own object, reached through a static instance that Awake sets.
 */
using UnityEngine;

public class MenuFps1 : MonoBehaviour {

	public static MenuFps1 menuScript;

	void Awake ()
	{
		menuScript = this;
	}
	public void ShowMenu(bool b)
	{
		gameObject.SetActive (b);
	}
}
