/*
 * Drives the store through Program.Run as typed commands would and checks panels, labels,
 * PlayerPrefs and the logged ad, sound and platform calls. The constructor first zeroes a fixed
 * list of prefs keys and selects level mode and map 1. It then rebuilds the scene and only
 * afterwards sends console output to log, so Build's own output is not captured. Each test gets a
 * fresh instance and log, yet prefs keys outside that list carry over from earlier tests.
 * Assertions find objects through Program.store and Program.billboard by the names Build gave
 * them.
 */
using UnityEngine;
using Xunit;

// PlayerPrefs and the game's static state are shared: one class, so that the tests run one at a time.
public class StoreTests
{
	/// <summary>
	/// Receives everything written to the console after construction, including each command's
	/// printed changes and the stubs' Debug.Log lines.
	/// </summary>
	StringWriter log = new StringWriter ();
	StoreFps1 s;

	public StoreTests ()
	{
		foreach (string key in new[] { "coins", "defense", "M4A1Active", "M4A1Clips", "equipGun", "mission03" })
			PlayerPrefs.SetInt (key, 0);
		GameR.modeManager.setCurMode (GameMode.LevelMode);
		GameR.mapManager.SetCurMapIndex (1);
		Program.Build ();
		s = Program.store;
		Console.SetOut (log);
	}
	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run (line);
	}
	/// <summary>
	/// Finds cell n by name under s.level. Cells are always Level1 to Level16, whichever page of
	/// levels they show.
	/// </summary>
	Transform Level(int n)
	{
		return s.level.FindChild ("Level" + n);
	}
	/// <summary>
	/// Reads the child's own active flag. It throws if no child has that name.
	/// </summary>
	static bool Shown(Transform t, string child)
	{
		return t.FindChild (child).gameObject.activeSelf;
	}

	[Fact]
	public void TabsOpenTheirPanelAndExitGoesBack()
	{
		// Each tuple pairs a button with the panel it should open and the selectedTab slot it
		// should light. After every click, exactly one of the five panels and one tab must be
		// visible.
		foreach ((string btn, GameObject panel, int tab) in new[] { ("ShopBtn", s.shopFps1, 2), ("weaponBtn", s.wpFps1, 1),
			("CoinsBtn", s.shopFps1, 2), ("PlayBtn", s.mapFps1, 0), ("SettingBtn", s.setFps1, 4), ("rankBtn", s.rankFps1, 3), ("LevelBtn", s.mapFps1, 0) }) {
			Run (btn);
			Assert.Single (new[] { s.wpFps1, s.shopFps1, s.setFps1, s.rankFps1, s.mapFps1 }, p => p.activeSelf);
			Assert.True (panel.activeSelf);
			Assert.Single (s.selectedTab, t => t.gameObject.activeSelf);
			Assert.True (s.selectedTab [tab].gameObject.activeSelf);
		}
		// The first exit is expected to go back from the map panel to the rank panel opened before
		// it. The second closes the store and shows the menu.
		Run ("ExitBtn");
		Assert.True (s.rankFps1.activeSelf);
		Run ("ExitBtn");
		Assert.False (s.storeFps1.activeSelf);
		Assert.True (MenuFps1.menuScript.gameObject.activeSelf);
	}

	[Fact]
	public void WeaponsAreShownBoughtEquippedAndReloaded()
	{
		PlayerPrefs.SetInt ("coins", 5000);
		Run ("WeaponW2");
		Assert.Equal ("M4A1", s.wpName.text);
		Assert.Equal ("M4A1", s.weapon.spriteName);
		Assert.Equal ("35", s.power.text);
		Assert.Equal ("1200", s.price.text);
		Assert.True (s.buyBtn.activeSelf);
		Assert.True (Shown (s.wpList [1], "lock"));
		Assert.False (Shown (s.wpList [0], "lock"));
		Assert.Equal ("1200", s.wpList [1].FindChild ("Price").FindChild ("Price").GetComponent<UILabel> ().text);
		// 5000 - 1200 for M4A1 leaves 3800.
		Run ("BuyBtn");
		Assert.Equal ("3800", s.coins.text);
		Assert.True (s.equip.activeSelf);
		Assert.False (Shown (s.wpList [1], "Price"));
		// 3800 - 3740 = 60, which is five clips at M4A1's clipPrice of 12, matching the clips
		// label going from 0 to 5.
		Run ("BuyClipBtn");
		Assert.Equal (3740, PlayerRManager.player.coins);
		Assert.Equal ("5", s.clips.text);
		Run ("WeaponW1");
		Assert.True (s.equipBtn.activeSelf);
		Run ("EquipBtn");
		Assert.True (s.equip.activeSelf);
		Assert.True (GameR.weaponManager.CheckCurGunEquipped (0));
	}

	[Fact]
	public void ShortCoinsOrAWeaponNotOwnedBuyNothing()
	{
		PlayerPrefs.SetInt ("coins", 100);
		Assert.Equal (0, Shop.Buy (2, 60));
		Run ("WeaponW2", "BuyClipBtn");
		Assert.Equal (GameStringR.cantBuyBullet, ShowMessage.msg.GetComponent<UILabel> ().text);
		// Each command would spend coins: buying M4A1, opening the locked third map, and an
		// upgrade of 0. With 100 coins, none of them may change anything.
		Run ("BuyBtn", "mission03", "type 0", "Upgrade");
		Assert.Equal (100, PlayerRManager.player.coins);
		Assert.Equal (0, PlayerRManager.player.defense);
		Assert.False (GameR.weaponManager.GetWeapon (1).active);
		Assert.False (GameR.mapManager.GetMapByIndex (2).active);
		Assert.Equal (1, GameR.mapManager.curMapIndex);
	}

	[Fact]
	public void DefenseIsBoughtAtACoinEach()
	{
		PlayerPrefs.SetInt ("coins", 100);
		// One coin per point: 100 - 30 = 70.
		Run ("SettingBtn", "type 30", "Upgrade");
		Assert.Equal (70, PlayerRManager.player.coins);
		Assert.Equal ("Defense:30", s.defense.text);
	}

	[Fact]
	public void ALockedMapIsBoughtBeforeItIsChosen()
	{
		PlayerPrefs.SetInt ("coins", 5000);
		Run ("LevelBtn");
		// The lock sits beside the map's selected marker, so it is reached through the marker's
		// parent.
		Transform lock3 = s.maps [2].parent.FindChild ("lock COIN");
		Assert.True (lock3.gameObject.activeSelf);
		Assert.Equal ("3000", lock3.FindChild ("Result").GetComponent<UILabel> ().text);
		Assert.False (Shown (s.maps [0].parent, "lock COIN"));
		Run ("mission03");
		// The map's price label reads 3000, so 5000 - 3000 leaves 2000.
		Assert.Equal (2000, PlayerRManager.player.coins);
		Assert.False (lock3.gameObject.activeSelf);
		Assert.True (s.maps [2].gameObject.activeSelf);
		Run ("mission05");
		Assert.Equal (5, GameR.mapManager.curMapIndex);
		Assert.False (s.maps [2].gameObject.activeSelf);
	}

	[Fact]
	public void ModesAndTheLevelGrid()
	{
		// Under ModeRManager's key scheme, level 5 is the highest open level of LevelMode on map
		// 0, and level 2 there has 2 stars.
		PlayerPrefs.SetInt ("LevelMode0", 5);
		PlayerPrefs.SetInt ("LevelMode0_2", 2);
		// The expected mode after each button is checked as given, not read from the button's
		// name.
		Run ("03RescueHostageBtn");
		Assert.Equal (GameMode.BreakBomb, GameR.modeManager.curMode);
		Assert.True (s.selectModes [2].gameObject.activeSelf);
		Run ("01CompetitiveBtn");
		Assert.Equal (GameMode.ZombieMode, GameR.modeManager.curMode);
		Assert.True (s.selectModes [0].gameObject.activeSelf);
		Run ("02BreakBombBtn");
		Assert.Equal (GameMode.LevelMode, GameR.modeManager.curMode);
		Assert.True (s.selectModes [1].gameObject.activeSelf);
		Assert.Equal ("CHOOSE LEVEL", s.modeDesc.text);
		// Expected colours: a passed level is green, the highest open level (5) red, and a closed
		// one (6) black. Level 2 shows exactly two stars.
		Assert.Equal (Color.green, Level (2).FindChild ("Background").GetComponent<UISprite> ().color);
		Assert.True (Shown (Level (2), "Stars2"));
		Assert.False (Shown (Level (2), "Stars3"));
		Assert.Equal (Color.red, Level (5).FindChild ("Background").GetComponent<UISprite> ().color);
		Assert.Equal (Color.black, Level (6).FindChild ("Background").GetComponent<UISprite> ().color);
		Run ("NextBtn");
		// Pages hold 16 levels, so the next page starts its first cell at 17.
		Assert.Equal ("17", Level (1).FindChild ("Num1").GetComponent<UILabel> ().text);
		Run ("PreBtn");
		Assert.Equal ("1", Level (1).FindChild ("Num1").GetComponent<UILabel> ().text);
	}

	[Fact]
	public void ALevelLoadsBehindTheProgressBar()
	{
		PlayerPrefs.SetInt ("LevelMode0", 5);
		// Level 6 is past the highest open level 5, so nothing may start loading.
		Run ("LevelBtn", "Level6");
		Assert.False (s.loadToPlay.activeSelf);
		Run ("Level3");
		Assert.Equal (3, LevelModeManager.curSelectLevel);
		Assert.True (s.loadToPlay.activeSelf);
		Assert.Equal ("map1", s.map.spriteName);
		Assert.Contains ("Ads: AdMob interstitial", log.ToString ());
		// Each 0.5 s frame advances progress. The second frame caps it at min(0.9, 1.0) = 0.9, the
		// scene opens, and AsyncOperation sets progress to 1, which the slider is expected to
		// show.
		Run ("frame 0.5");
		Assert.Equal (0.5f, s.slider.value);
		Assert.False (GameR.async.isDone);
		Run ("frame 0.5");
		Assert.Equal (1f, s.slider.value);
		Assert.Contains ("opened scene map1", log.ToString ());
	}

	[Fact]
	public void LoadingIgnoresClicksAndHostageModeBriefsInstead()
	{
		GameR.modeManager.setCurMode (GameMode.HostageRescue);
		// In hostage mode, the play button is expected to open the briefing panel and not start a
		// load.
		Run ("LevelBtn", "PlayBtn1");
		Assert.True (LevelInfoFps1.levelInfoFps1.gameObject.activeSelf);
		Assert.False (s.loadToPlay.activeSelf);
		GameR.modeManager.setCurMode (GameMode.LevelMode);
		// Once loading has begun, ShopBtn must not open the shop.
		Run ("PlayBtn1", "ShopBtn");
		Assert.True (s.loadToPlay.activeSelf);
		Assert.False (s.shopFps1.activeSelf);
	}

	[Fact]
	public void SettingsAreShownChangedAndSavedAtTheStart()
	{
		GameR.SetSensitivityValue (1);
		GameR.SetSmoothSpeed (1);
		PlayerPrefs.SetInt ("defense", 7);
		Run ("SettingBtn");
		// A sensitivity of 1 is expected to show as slider position 0.4.
		Assert.Equal ("Adjust Sensitivity:1", s.sensitivityValue.text);
		Assert.Equal (0.4f, s.sensitivity.value, 3);
		Assert.Equal ("Defense:7", s.defense.text);
		// Slider 0.7 is expected to read 1.60, and smooth slider 0.15 to read 0.50.
		Run ("sensitivity 0.7", "smooth 0.15");
		Assert.Equal ("Adjust Sensitivity:1.60", s.sensitivityValue.text);
		Assert.Equal ("Smooth Speed:0.50", s.smoothSpeedLabel.text);
		Run ("LevelBtn", "PlayBtn1");
		// Starting a level is expected to leave the new values in PlayerPrefs.
		Assert.Equal (1.6f, PlayerPrefs.GetFloat ("sensitivityValue"), 3);
		Assert.Equal (0.5f, PlayerPrefs.GetFloat ("smoothSpeed"), 3);
	}

	[Fact]
	public void RanksAndPlayGames()
	{
		PlayerPrefs.SetInt ("LevelMode0", 4);
		PlayerPrefs.SetInt ("BreakBomb1", 2);
		PlayerPrefs.SetInt ("ZombieMode2", 3);
		PlayerPrefs.SetInt ("CWin1", 40);
		PlayerPrefs.SetInt ("allKillCount", 12);
		Run ("rankBtn");
		// Each rank label shows the highest level stored under its mode and map key: LevelMode0,
		// BreakBomb1 and ZombieMode2.
		Assert.Equal ("4", s.levelModes [0].text);
		Assert.Equal ("2", s.hostageModes [1].text);
		Assert.Equal ("3", s.customModes [2].text);
		// The second word sets the clicked button's parent name. The expected leaderboard ids, 7
		// and 14, and the scores, 3 and 2, are checked as logged by the Android stub.
		Run ("Map1Mode2 Map3", "Map1Mode3 Map2", "ACBtn", "Task", "Game1");
		string l = log.ToString ();
		Assert.Contains ("leaderboard 7, score 3", l);
		Assert.Contains ("leaderboard 14, score 2", l);
		Assert.Contains ("achievements, level 12", l);
		Assert.Contains ("quests, kills 12", l);
		Assert.Contains ("store page com.example.game", l);
	}

	[Fact]
	public void FreeCoinsAskTheAdServices()
	{
		Run ("ShopBtn", "GetFreeCoinsBtn", "FreeCoinsBtn", "WVFreeCoinsBtn");
		Assert.False (s.wVFreeCoinsBtn.activeSelf);
		string l = log.ToString ();
		Assert.Contains ("UnityAds: rewarded video", l);
		Assert.Contains ("Tapjoy: offer wall", l);
		Assert.Contains ("Chartboost: rewarded video", l);
		// The ad stubs only log, so no coins arrive.
		Assert.Equal (0, PlayerRManager.player.coins);
	}

	[Fact]
	public void CompetitiveEnemiesAndAi()
	{
		GangsterQModeManager.eCount = 2;
		// Add raises the count from 2 to 3. An AI slider value of 0.3 is stored as 30.
		Run ("Add", "ai 0.3");
		Assert.Equal ("3", s.eCount.text);
		Assert.Equal (30, GangsterQModeManager.ai);
		GameR.modeManager.setCurMode (GameMode.CompetitiveMode);
		Run ("LevelBtn");
		Assert.True (s.gangsterAndAiSet.gameObject.activeSelf);
		Assert.False (s.level.gameObject.activeSelf);
		Assert.Equal ("SET COUNT AND AI", s.modeDesc.text);
		Assert.Equal (0.3f, s.eAiSlider.value, 3);
	}

	[Fact]
	public void EnemiesAndPagesStopAtTheirFloor()
	{
		GangsterQModeManager.eCount = 3;
		// Two Reduce clicks from 3 stop at 2, and PreBtn on the first page keeps level 1 in the
		// first cell.
		Run ("Reduce", "Reduce", "LevelBtn", "PreBtn");
		Assert.Equal (2, GangsterQModeManager.eCount);
		Assert.Equal ("2", s.eCount.text);
		Assert.Equal ("1", Level (1).FindChild ("Num1").GetComponent<UILabel> ().text);
	}

	[Fact]
	public void TheBillboardFacesTheCameraAndSpins()
	{
		// The camera is at (0,0,-10) and the billboard at the origin. The stub's LookAt then gives
		// (0,1,0,0), and the expected value equals that times a 90 degree turn about z, which is
		// 90 degrees per second for one second.
		Run ("frame 1");
		Quaternion q = Program.billboard.transform.rotation;
		Assert.Equal (0.7071f, q.x, 3);
		Assert.Equal (0.7071f, q.y, 3);
		Assert.Equal (0f, q.z, 3);
		Assert.Equal (0f, q.w, 3);
	}

	[Fact]
	public void WithoutAMainCameraTheBillboardStaysStill()
	{
		// Renames every camera the stub has ever registered, including ones from earlier builds.
		// Clearing _Camera and rerunning Start then leaves the billboard with no camera, so its
		// rotation must stay the identity.
		foreach (Camera c in Camera.FindObjectsOfType (typeof (Camera)))
			c.name = "Camera";
		BBFull b = Program.billboard;
		b._Camera = null;
		b.transform.rotation = new Quaternion (0, 0, 0, 1);
		b.gameObject.SendMessage ("Start");
		Run ("frame 1");
		Assert.Equal (new Quaternion (0, 0, 0, 1), b.transform.rotation);
	}
}
