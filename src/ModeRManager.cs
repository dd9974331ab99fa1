using System;
using UnityEngine;

// Levels and stars are written by the play scenes: "<mode><map>" is the highest open level,
// "<mode><map>_<level>" its stars.
public class ModeRManager {

	public GameMode curMode = GameMode.LevelMode;

	public void setCurMode(GameMode mode)
	{
		curMode = mode;
	}
	int getModeLevel(GameMode mode, int map)
	{
		return Math.Max (1, PlayerPrefs.GetInt (string.Empty + mode + map, 1));
	}
	public int getLevelModeLevel(int map)
	{
		return getModeLevel (GameMode.LevelMode, map);
	}
	public int getBombBreakModeLevel(int map)
	{
		return getModeLevel (GameMode.BreakBomb, map);
	}
	public int getHostageRescueModeLevel(int map)
	{
		return getModeLevel (GameMode.HostageRescue, map);
	}
	public int getZombieModeLevel(int map)
	{
		return getModeLevel (GameMode.ZombieMode, map);
	}
	public int getStars(GameMode mode, int map, int level)
	{
		return PlayerPrefs.GetInt (string.Empty + mode + map + "_" + level);
	}
}
