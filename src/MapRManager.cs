/*
 * Keeps six priced maps, each with an open flag stored in PlayerPrefs under the map's name, plus a
 * current index that callers set.
 */
using UnityEngine;

public class MapR {

	public string name;
	public int price;

	public MapR(string name, int price)
	{
		this.name = name;
		this.price = price;
	}
	// A free map is open; the others once bought.
	public bool active { get { return PlayerPrefs.GetInt (name, price == 0 ? 1 : 0) == 1; } }

	public void setActive(bool b)
	{
		PlayerPrefs.SetInt (name, b ? 1 : 0);
	}
}

public class MapRManager {

	public int curMapIndex = 1;

	MapR[] maps = {
		new MapR ("mission01", 0),
		new MapR ("mission02", 0),
		new MapR ("mission03", 3000),
		new MapR ("mission04", 5000),
		new MapR ("mission05", 0),
		new MapR ("mission06", 0)
	};

	public void SetCurMapIndex(int index)
	{
		curMapIndex = index;
	}
	public MapR GetMapByIndex(int index)
	{
		// The index is zero-based, so any value outside 0 to 5 throws.
		return maps [index];
	}
}
