/*
 * Hides its own object, reached through a static instance that Awake sets.
 */
using UnityEngine;

public class MapFps1 : MonoBehaviour {

	public static MapFps1 mapScript;

	void Awake ()
	{
		mapScript = this;
	}
	public void HideMap()
	{
		gameObject.SetActive (false);
	}
}
