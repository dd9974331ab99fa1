/*
 * Describes the four weapons the store sells and keeps what the player owns of them in
 * PlayerPrefs. Each WeaponR holds fixed stats and reads its owned flag and clip count under keys
 * built from its name. WeaponRManager indexes the table and records the equipped gun under one
 * key.
 */
using UnityEngine;

public class WeaponR {

	public string name;
	public string spriteName;
	public int attackPower;
	public float fireRate;
	public int price;
	public int clipPrice;
	int startClips;

	public WeaponR(string name, int attackPower, float fireRate, int price, int clipPrice, int startClips)
	{
		this.name = name;
		spriteName = name;
		this.attackPower = attackPower;
		this.fireRate = fireRate;
		this.price = price;
		this.clipPrice = clipPrice;
		this.startClips = startClips;
	}
	// A free weapon is owned from the start; the others once bought.
	public bool active { get { return PlayerPrefs.GetInt (name + "Active", price == 0 ? 1 : 0) == 1; } }
	/// <summary>
	/// Gives startClips until a count is saved, so AK47 starts with 5 and the others with 0.
	/// </summary>
	public int clips { get { return PlayerPrefs.GetInt (name + "Clips", startClips); } }

	public int getClipPrice()
	{
		return clipPrice;
	}
	/// <summary>
	/// With notSave true nothing is stored, so active reads as before.
	/// </summary>
	public void setActive(bool b, bool notSave)
	{
		if (!notSave)
			PlayerPrefs.SetInt (name + "Active", b ? 1 : 0);
	}
	public void setClips(int c, bool notSave)
	{
		if (!notSave)
			PlayerPrefs.SetInt (name + "Clips", c);
	}
}

public class WeaponRManager {

	public WeaponR[] weapons = {
		new WeaponR ("AK47", 30, 0.1f, 0, 10, 5),
		new WeaponR ("M4A1", 35, 0.08f, 1200, 12, 0),
		new WeaponR ("M249", 40, 0.06f, 2500, 20, 0),
		new WeaponR ("AWP", 90, 1.2f, 4000, 30, 0)
	};

	public WeaponR GetWeapon(int i)
	{
		return weapons [i];
	}
	public void EquipGun(int i)
	{
		PlayerPrefs.SetInt ("equipGun", i);
	}
	public bool CheckCurGunEquipped(int i)
	{
		return PlayerPrefs.GetInt ("equipGun") == i;
	}
}
