/*
 * Puts text into its object's UILabel, reached through a static that Awake sets.
 */
using UnityEngine;

public class ShowMessage : MonoBehaviour {

	public static ShowMessage msg;

	void Awake ()
	{
		msg = this;
	}
	public void showMsg(string text)
	{
		GetComponent<UILabel> ().text = text;
	}
}
