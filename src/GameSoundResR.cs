/*
 * Plays the button-click, bullet-purchase and equip clips through this object's AudioSource,
 * reached through a static instance that Awake sets.
 */
using UnityEngine;

public class GameSoundResR : MonoBehaviour {

	public static GameSoundResR gameSoundRes;

	public AudioClip buttonClick;
	public AudioClip buyBullet;
	public AudioClip equip;

	void Awake ()
	{
		gameSoundRes = this;
	}
	public void ButtonClick()
	{
		GetComponent<AudioSource> ().PlayOneShot (buttonClick);
	}
	public void PlayBuyBullet()
	{
		GetComponent<AudioSource> ().PlayOneShot (buyBullet);
	}
	public void PlayEquip()
	{
		GetComponent<AudioSource> ().PlayOneShot (equip);
	}
}
