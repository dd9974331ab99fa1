using UnityEngine;

// The player's record lives in PlayerPrefs, where the play scenes write it too.
public class PlayerR {

	public int CWin;

	public int coins { get { return PlayerPrefs.GetInt ("coins"); } }
	public int defense { get { return PlayerPrefs.GetInt ("defense"); } }
	public int allKillCount { get { return PlayerPrefs.GetInt ("allKillCount"); } }

	public void setCoins(int c)
	{
		PlayerPrefs.SetInt ("coins", c);
		StoreFps1.storeScript.updateStoreFps1 ();
	}
	public void setDefense(int d)
	{
		PlayerPrefs.SetInt ("defense", d);
	}
	public void getCTJ(int map)
	{
		CWin = PlayerPrefs.GetInt ("CWin" + map);
	}
}

public class PlayerRManager {

	public static PlayerR player = new PlayerR ();
}
