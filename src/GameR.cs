/*
 * Keeps the game's shared state in statics. These are the mode, map and weapon managers, the menu
 * state with a flag that SetGameState raises, and the pending scene load. The two control settings
 * start from PlayerPrefs, default 1, and are written back to PlayerPrefs whenever their setters
 * run.
 */
using UnityEngine;

public enum GameState { PROGRESS, MENU, EXIT, LEVEL, WEAPON, RANK, SETTING, SHOP2 }

public enum GameMode { LevelMode, BreakBomb, HostageRescue, CompetitiveMode, ZombieMode }

public class GameR {

	public static ModeRManager modeManager = new ModeRManager ();
	public static MapRManager mapManager = new MapRManager ();
	public static WeaponRManager weaponManager = new WeaponRManager ();

	public static GameState gameState;
	public static bool gameStateChanged;

	public static float sensitivityValue = PlayerPrefs.GetFloat ("sensitivityValue", 1);
	public static float smoothSpeed = PlayerPrefs.GetFloat ("smoothSpeed", 1);

	public static AsyncOperation async;

	public static void SetGameState(GameState s)
	{
		gameState = s;
		gameStateChanged = true;
	}
	public static void SetSensitivityValue(float v)
	{
		sensitivityValue = v;
		PlayerPrefs.SetFloat ("sensitivityValue", v);
	}
	public static void SetSmoothSpeed(float v)
	{
		smoothSpeed = v;
		PlayerPrefs.SetFloat ("smoothSpeed", v);
	}
}
