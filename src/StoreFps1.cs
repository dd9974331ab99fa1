/*
 * Drives the NGUI front-end menu, which has weapon, shop, settings, rank and level-select panels.
 * OnClick dispatches on the clicked button's GameObject name. Each Show method sets
 * GameR.gameState, switches the panel roots on or off, and refills labels from the weapon, map,
 * mode and player managers. Starting a game runs StartGameDelay, which starts an async scene load
 * with activation held back. ShowProgressUI switches to PROGRESS, OnGUI moves the progress slider,
 * and CompleteSlider finally lets the scene activate. The shared GameR.gameStateChanged flag makes
 * a panel replay its tweens once and is then cleared.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class StoreFps1 : MonoBehaviour {

	/// <summary>
	/// Holds "map" until loadScene replaces it with "map" plus the current map index.
	/// </summary>
	public static string LScene = "map";

	/// <summary>
	/// Set in Awake so other scripts, and the PlayBtn case, can reach this menu without a
	/// reference.
	/// </summary>
	public static StoreFps1 storeScript;

	public GameObject storeFps1;
	public GameObject wpFps1;
	public GameObject shopFps1;
	public GameObject setFps1;
	public GameObject mapFps1;
	public GameObject rankFps1;

	public Transform wpBtn;
	public Transform shopBtn;
	public Transform setBtn;
	public Transform mapBtn;
	public Transform rankBtn;
	public Transform[] selectedTab;

	public UILabel coins;

	public Transform[] maps;
	public Transform[] selectModes;
	public Transform[] modes;
	public UISprite mapSprite;

	public UILabel wpName;
	public UISprite weapon;
	public UILabel power;
	public UILabel frate;
	public UILabel price;
	public GameObject buyBtn;

	public GameObject buyClipBtn;
	public UILabel clipPrice;

	public GameObject equipBtn;
	public GameObject equip;

	public UILabel clips;

	public Transform[] wpList;

	float wpScaleX;
	float wpScaleY;

	public UISlider smoothSpeedSlider;
	public UILabel smoothSpeedLabel;

	public UISlider sensitivity;
	public UILabel sensitivityValue;
	public UILabel defense;
	public UILabel input;

	public UILabel[] levelModes;
	public UILabel[] customModes;
	public UILabel[] hostageModes;

	public GameObject wVFreeCoinsBtn;

	public GameObject m4a1Obj;
	public GameObject m249Obj;
	public GameObject allGunsObj;

	public UITweener[] rankTweens;
	public UITweener[] shopTweens;
	public UITweener[] setTweens;

	/// <summary>
	/// Zero-based weapon index: a "WeaponW3" button sets it to 2.
	/// </summary>
	int curWp;
	/// <summary>
	/// Written by ShowLevel before it switches to LEVEL, so ExitBtn can return to the tab the
	/// player came from.
	/// </summary>
	GameState preState;

	public Transform level;
	public Transform lr;
	public Transform gangsterAndAiSet;
	public UILabel modeDesc;

	/// <summary>
	/// Level page shown. PreBtn stops at zero, and each page covers levelCount levels.
	/// </summary>
	int curPage;
	/// <summary>
	/// Number of level buttons per page. Slot i on page p is level p*16+i+1, so button Level3 on
	/// page 1 is level 19.
	/// </summary>
	int levelCount = 16;
	int curSelectLevel=1;

	public UILabel eCount;
	public UISlider eAiSlider;

	public UISprite map;
	public UISlider slider;
	public GameObject loadToPlay;
	void Awake () 
	{
		// Ratio of the weapon widget's size to the AK47 sprite's pixel size. The atlas must
		// contain a sprite with that name.
		wpScaleX = weapon.localSize.x / weapon.atlas.GetSprite ("AK47").width;
		wpScaleY = weapon.localSize.y / weapon.atlas.GetSprite ("AK47").height;
		storeScript = this;
	}
	void Update()
	{
	}
	/// <summary>
	/// Refreshes only the coin label, for callers outside this menu.
	/// </summary>
	public void updateStoreFps1()
	{
		coins.text = string.Empty + PlayerRManager.player.coins;	
	}
	void StartGameDelay()
	{
		// Hostage rescue first opens the level info panel. Other modes go straight to loading and
		// the progress screen.
		if (GameR.modeManager.curMode == GameMode.HostageRescue) {
			LevelInfoFps1.levelInfoFps1.ShowLevelInfo (true);
		} else {
			StartCoroutine (loadScene ());
			ShowProgressUI();
		}
	}
	public void OnClick()
	{
		// Clicks are ignored while a scene loads, while the main menu is up, or while exiting.
		if (GameR.gameState == GameState.PROGRESS || GameR.gameState == GameState.MENU || GameR.gameState == GameState.EXIT)
			return;

		// Cases that play their own sound clear this to avoid a second click sound. Cases that
		// return early skip the click sound entirely.
		bool bSound = true;	
		string btnName = UIButton.current.gameObject.name;
		switch (btnName) {
		case "GetFreeCoinsBtn":
			UnityAds.unityads.ShowRewordAds ();
			break;
			
		case "Task":
			U3dCallAndroid.showQuests (PlayerRManager.player.allKillCount);
			break;
		case "Game1":
			U3dCallAndroid.OpenDownload ("com.example.game");
			break;
		case "ACBtn":
			{
				int maxLevel = 0;
				// Collects the highest value over five map slots: 30% of CWin, truncated, and each
				// mode's level. For example, with CWin 7 and no mode level above 2, the result is
				// 2.
				for (int i = 0; i < 5; i++) 
				{
					// Called with the one-based index i+1 just before CWin is read for that slot.
					PlayerRManager.player.getCTJ (i + 1);
					if (maxLevel < PlayerRManager.player.CWin * 0.3f) {
						maxLevel = (int)(PlayerRManager.player.CWin * 0.3f);
					}
					int level = GameR.modeManager.getBombBreakModeLevel (i);
					if (maxLevel < level) {
						maxLevel = level;
					}
					level = GameR.modeManager.getHostageRescueModeLevel (i);
					if (maxLevel < level) {
						maxLevel = level;
					}
					level = GameR.modeManager.getLevelModeLevel (i);
					if (maxLevel < level) {
						maxLevel = level;
					}
					level = GameR.modeManager.getZombieModeLevel (i);
					if (maxLevel < level) {
						maxLevel = level;
					}
				}

				U3dCallAndroid.ShowAchievementsRequested (maxLevel);
			}
			break;
		case "DHModeBtn":
			break;
		case "ExitBtn":
			{
				// Outside level select, this returns to the main menu. Inside it, it goes back to
				// the tab stored in preState, or to weapons for any other state.
				if (GameR.gameState != GameState.LEVEL) {
					HideAll ();
					MenuFps1.menuScript.ShowMenu (true);
				} else {
					switch (preState) {
					case GameState.WEAPON:
						ShowWp ();
						break;
					case GameState.RANK:
						ShowRank ();
						break;
					case GameState.SETTING:
						ShowSetting ();
						break;
					case GameState.SHOP2:
						ShowShop ();
						break;
					default:
						ShowWp ();
						break;
					}
				}
			}
			break;
		case "weaponBtn":
			ShowWp ();
			break;
		case "ShopBtn":
			ShowShop ();
			break;
		case "LevelBtn":
			ShowLevel (false);
			break;
		case "SettingBtn":
			ShowSetting ();
			break;
		case "rankBtn":
			ShowRank ();
			break;
		case "CoinsBtn":
			ShowShop ();
			break;
		case "FreeCoinsBtn":
			{
				// In the Windows editor only, this adds coins directly and returns without a click
				// sound.
				if (Application.platform == RuntimePlatform.WindowsEditor) { //For Win Only
					PlayerRManager.player.setCoins (PlayerRManager.player.coins + 10000000);
					return;
				} else {	
					TapjoyAds.tapJoyAds.ShowOffer ();
				}
			}
			break;
		case "WVFreeCoinsBtn":
			{
				ChartboostSDK.Chartboost.showRewardedVideo (CBLocation.Default);
			}
			break;
		case "PlayBtn":
			{
				storeScript.ShowLevel (false);
				GameSoundResR.gameSoundRes.ButtonClick ();
			}
			break;
		case "PlayBtn1":
			{
				// Starts with whatever level the mode manager currently holds. A player who has
				// already played sees all ads; otherwise only the AdMob interstitial is shown.
				StartGameDelay ();
				if (Ads.HasPlayedGame) {
					Ads.ads.showAllAds ();						
				} else {						
					Ads.ads.showAdMobInterstitialOnly ();						
				}			
			}
			break;
		case "mission01":
			{
				GameR.mapManager.SetCurMapIndex (1);
				ShowLevel (false);
			}
			break;
		case "mission02":
			{
				GameR.mapManager.SetCurMapIndex (2);
				ShowLevel (false);
			}
			break;
		case "mission03":
			{
				// Map slots are zero-based while curMapIndex is one-based, so mission03 checks
				// slot 2. A locked map is unlocked only when Shop.Buy returns a positive count.
				MapR map = GameR.mapManager.GetMapByIndex (2);
				if (map.active) {
					GameR.mapManager.SetCurMapIndex (3);
					ShowLevel (false);
				} else {
					if (Shop.Buy (1, map.price) > 0) {
						GameR.mapManager.SetCurMapIndex (3);
						map.setActive (true);
						ShowLevel (false);
					}
				}
			}
			break;
		case "mission04":
			{
				MapR map = GameR.mapManager.GetMapByIndex (3);
				if (map.active) {
					GameR.mapManager.SetCurMapIndex (4);
					ShowLevel (false);
				} else {
					if (Shop.Buy (1, map.price) > 0) {
						GameR.mapManager.SetCurMapIndex (4);
						map.setActive (true);
						ShowLevel (false);
					}
				}
			}
			break;
		case "mission05":		
			{
				GameR.mapManager.SetCurMapIndex (5);
				ShowLevel (false);
			}
			break;
		case "mission06":		
			{
				GameR.mapManager.SetCurMapIndex (6);
				ShowLevel (false);
			}
			break;
		case "PreBtn":   
			{
				// At page zero the click is dropped with no sound.
				if (curPage <= 0)
					return;
				curPage--;
				ShowLevel (false);
			}
			break;
		case "NextBtn":
			{
				curPage ++;
				ShowLevel (false);
			}
			break;
		case "BuyBtn":		
			{
				// Plays the buy sound itself. A successful purchase activates the weapon, equips
				// it and redraws the panel.
				bSound = false;
				GameSoundResR.gameSoundRes.PlayBuyBullet ();
				WeaponR wp = GameR.weaponManager.GetWeapon (curWp);
				if (Shop.Buy (1, wp.price) > 0) {
					wp.setActive (true, false);
					GameR.weaponManager.EquipGun (curWp);
					ShowWp ();
				}
			}
			break;
		case "BuyClipBtn":
			{
				WeaponR wp = GameR.weaponManager.GetWeapon (curWp);
				// Clips can only be bought for a weapon the player already owns.
				if (!wp.active) {
					ShowMessage.msg.showMsg (GameStringR.cantBuyBullet);
					return;				
				}
				int price = wp.getClipPrice ();
				// Asks for five clips at the unit price. The count actually bought, c, is what
				// gets added.
				int c = Shop.Buy (5, price);
				if (c > 0) {
					wp.setClips (wp.clips + c, false);
					ShowWp ();
					GameSoundResR.gameSoundRes.PlayBuyBullet ();
				}

			}
			break;
		case "EquipBtn":		
			{
				bSound = false;
				GameSoundResR.gameSoundRes.PlayEquip ();
				GameR.weaponManager.EquipGun (curWp);
				ShowWp ();
			}
			break;
		case "Upgrade":
			{
				// Reads the typed amount from the input label. int.Parse throws on text that is
				// not a whole number. Each defense point costs 1, and defense grows by the count
				// actually bought.
				int iC = int.Parse (input.text);
				if (iC > 0) {
					int d = Shop.Buy (iC, 1);
					if (d > 0) {
						PlayerRManager.player.setDefense (PlayerRManager.player.defense + d);
						ShowSetting ();
					}
				}
			}
			break;
		// Each of these three buttons sets the mode named in its call, then redraws the level page
		// for that mode.
		case "02BreakBombBtn":
			GameR.modeManager.setCurMode (GameMode.LevelMode);
			ShowLevel (false);
			break;

		case "03RescueHostageBtn":
			GameR.modeManager.setCurMode(GameMode.BreakBomb);
			ShowLevel(false);
			break;

		case "01CompetitiveBtn":
			GameR.modeManager.setCurMode(GameMode.ZombieMode);
			ShowLevel(false);
			break;
		case "Add":
			{
				// Add has no upper limit, while Reduce stops at 2.
				GangsterQModeManager.eCount++;
				eCount.text=string.Empty+GangsterQModeManager.eCount;
			}
			break;
		case "Reduce":
			{
				if (GangsterQModeManager.eCount <= 2)
					return;
				GangsterQModeManager.eCount--;
				eCount.text=string.Empty+GangsterQModeManager.eCount;
			}
			break;
		case "Map1Mode1":
			{
				// The parent object is named "MapN", which gives N. Leaderboard IDs are N for
				// Mode1, 4+N for Mode2 and 12+N for Mode3. For example, Map2 under Mode2 reports
				// the zombie level of slot 1 to board 6.
				int num=int.Parse(UIButton.current.transform.parent.name.Replace("Map",string.Empty));
				U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getLevelModeLevel(num-1),num);
			}
			break;
		case "Map1Mode2":
			{
				int num=int.Parse(UIButton.current.transform.parent.name.Replace("Map",string.Empty));
				U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getZombieModeLevel(num-1),4+num);
			}
			break;
		case "Map1Mode3":
			{
				int num=int.Parse(UIButton.current.transform.parent.name.Replace("Map",string.Empty));
				U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getBombBreakModeLevel(num-1),12+num);
			}
			break;
		default:{
				// The button number is offset by the page, so button Level5 on page 2 is level 37.
				// The level starts only if it is at most the highest unlocked level for the
				// current mode and map. Competitive mode keeps that limit at 1.
				if (btnName.StartsWith ("Level")) {
					int iL = int.Parse (btnName.Replace ("Level", string.Empty))+levelCount*curPage;
					Debug.Log ("level:" + iL);
					int mLevel = 1;
					switch (GameR.modeManager.curMode) {
					case GameMode.LevelMode:						
						mLevel = GameR.modeManager.getLevelModeLevel (GameR.mapManager.curMapIndex - 1);
						break;
					case GameMode.BreakBomb:						
						mLevel = GameR.modeManager.getBombBreakModeLevel (GameR.mapManager.curMapIndex - 1);
						break;
					case GameMode.HostageRescue:												
						mLevel = GameR.modeManager.getHostageRescueModeLevel (GameR.mapManager.curMapIndex - 1);
						break;
					case GameMode.CompetitiveMode:
						break;
					case GameMode.ZombieMode:
						mLevel = GameR.modeManager.getZombieModeLevel (GameR.mapManager.curMapIndex - 1);
						break;
					}

					if (iL <= mLevel) {
						switch (GameR.modeManager.curMode) {
						case GameMode.LevelMode:
							LevelModeManager.curSelectLevel = iL;
							break;
						case GameMode.BreakBomb:
							BreakBombModeManager.curSelectLevel = iL;
							break;
						case GameMode.HostageRescue:							
							HostageRescueModeManager.curSelectLevel =iL;
							break;
						case GameMode.CompetitiveMode:
							break;
						case GameMode.ZombieMode:
							ZombieQModeManager.curSelectLevel = iL;
							break;
						}

						// Passing true keeps the selection just stored, instead of resetting it to
						// the highest level.
						ShowLevel (true);

						StartGameDelay ();
						if (Ads.HasPlayedGame) {
							Ads.ads.showAllAds ();						
						} else {						
							Ads.ads.showAdMobInterstitialOnly ();						
						}
					}
				
				}	
				//change gun
				else if (btnName.StartsWith ("WeaponW")) {					
					curWp = int.Parse (btnName.Replace ("WeaponW", string.Empty)) - 1;
					ShowWp ();	
				}


			}
			break;				

		}

		if (bSound)
			GameSoundResR.gameSoundRes.ButtonClick ();
	}
	/// <summary>
	/// Highlights only the tab at tabIndex: 0 level, 1 weapons, 2 shop, 3 rank, 4 settings. An
	/// index out of range turns all of them off.
	/// </summary>
	public void ShowSelectedTab(int tabIndex)
	{
		for (int i = 0; i <selectedTab.Length; i++) {
			if (i == tabIndex) {
				selectedTab [i].gameObject.SetActive (true);
			} else {
				selectedTab [i].gameObject.SetActive (false);
			}
		}

	}
	/// <summary>
	/// Fills the detail view for curWp. An owned weapon shows clip buying and equip state; an
	/// unowned one shows its price and buy button. The list loop asks the manager for weapon i for
	/// every entry, so wpList must not be longer than the weapon list.
	/// </summary>
	public void ShowWp()
	{
		GameR.gameState = GameState.WEAPON;
		storeFps1.SetActive (true);
		wpFps1.SetActive (true);
		shopFps1.SetActive (false);
		setFps1.SetActive (false);
		mapFps1.SetActive (false);
		rankFps1.SetActive (false);
		MapFps1.mapScript.HideMap ();
		ShowSelectedTab (1);
		WeaponR wp = GameR.weaponManager.GetWeapon (curWp);
		wpName.text = string.Empty + wp.name;
		weapon.spriteName = wp.spriteName;
		power.text = string.Empty + wp.attackPower;
		frate.text = string.Empty + wp.fireRate; 
		clips.text = string.Empty + wp.clips;
		if (wp.active) {
			buyBtn.SetActive (false);
			price.gameObject.SetActive (false);

			buyClipBtn.SetActive (true);
			// Shows the price of five clips, to match the five that BuyClipBtn buys.
			clipPrice.text = string.Empty + 5*wp.clipPrice;

			if (GameR.weaponManager.CheckCurGunEquipped (curWp)) {					
				equip.SetActive (true);
				equipBtn.SetActive (false);
			} else {					
				equip.SetActive (false);
				equipBtn.SetActive (true);
			}


		} else {
			buyClipBtn.SetActive (false);
			buyBtn.SetActive (true);
			price.text = string.Empty + wp.price;
			price.gameObject.SetActive (true);
			equip.SetActive (false);
			equipBtn.SetActive (false);
		}


		for (int i = 0; i < wpList.Length; i++) {			
			wp = GameR.weaponManager.GetWeapon (i);
			UILabel name=wpList[i].FindChild("Name").GetComponent<UILabel>();
			name.text = wp.name;
			Transform PriceT=wpList[i].FindChild("Price");
			UILabel price = PriceT.FindChild ("Price").GetComponent<UILabel>();			
			if (wp.active) {
				PriceT.gameObject.SetActive(false);
			}
			else {
				price.text = string.Empty+wp.price;
				PriceT.gameObject.SetActive(true);
			}
			// The "lock" child is used here as the marker for the selected entry.
			Transform selectedT=wpList[i].FindChild("lock");
			if (curWp == i)
				selectedT.gameObject.SetActive (true);
			else
				selectedT.gameObject.SetActive (false);
		}
		coins.text = string.Empty + PlayerRManager.player.coins;		
		// This panel has no tweens, so the flag is only cleared.
		if (GameR.gameStateChanged) {
			GameR.gameStateChanged = false;
		}
	}
	public void ShowRank()
	{

		GameR.gameState = GameState.RANK;
		storeFps1.SetActive (true);
		wpFps1.SetActive (false);
		shopFps1.SetActive (false);
		setFps1.SetActive (false);
		mapFps1.SetActive (false);
		rankFps1.SetActive (true);
		MapFps1.mapScript.HideMap ();
		ShowSelectedTab (3);
		// Fills the first four map slots. The hostageModes labels show bomb-break levels.
		for (int i = 0; i <4; i++) {
			levelModes [i].text = string.Empty + GameR.modeManager.getLevelModeLevel (i);
			hostageModes [i].text = string.Empty + GameR.modeManager.getBombBreakModeLevel (i);
			customModes [i].text = string.Empty + GameR.modeManager.getZombieModeLevel (i);
		}

		// Tweens restart only when the state has just changed, then the flag is cleared so later
		// redraws do not replay them.
		if (GameR.gameStateChanged) {
			foreach (UITweener ut in rankTweens) {
				ut.ResetToBeginning ();
				ut.PlayForward ();
			}
			GameR.gameStateChanged = false;
		}
	}
	public void ShowShop()
	{
		GameR.gameState = GameState.SHOP2;
		storeFps1.SetActive (true);
		wpFps1.SetActive (false);
		shopFps1.SetActive (true);
		setFps1.SetActive (false);
		mapFps1.SetActive (false);
		rankFps1.SetActive (false);
		MapFps1.mapScript.HideMap ();
		ShowSelectedTab (2);

		// The free-video button shows only while Chartboost has a rewarded video ready.
		if (ChartboostSDK.Chartboost.hasRewardedVideo (CBLocation.Default))
			wVFreeCoinsBtn.SetActive (true);
		else
			wVFreeCoinsBtn.SetActive (false);		
		coins.text = string.Empty + PlayerRManager.player.coins;

		if (GameR.gameStateChanged) {			
			foreach (UITweener ut in shopTweens) {
				ut.ResetToBeginning ();
				ut.PlayForward ();
			}
			GameR.gameStateChanged = false;
		}
	}

	void ShowSelectedMode(int modeIndex)
	{
		for (int i = 0; i < selectModes.Length; i++) {
			if (i == modeIndex) {
				selectModes [i].gameObject.SetActive (true);
			} else {
				selectModes [i].gameObject.SetActive (false);
			}
		}

	}
	/// <summary>
	/// Chooses the mode highlight: LevelMode uses 1, BreakBomb and HostageRescue use 2, and
	/// Competitive and Zombie use 0.
	/// </summary>
	public void ShowMode()
	{
		switch (GameR.modeManager.curMode) {
		case GameMode.LevelMode:						
			ShowSelectedMode (1);
			modeDesc.text = "CHOOSE LEVEL";
			break;

		case GameMode.BreakBomb:
			ShowSelectedMode (2);
			modeDesc.text = "CHOOSE LEVEL";
			break;

		case GameMode.HostageRescue:
			modeDesc.text = "CHOOSE LEVEL";
			ShowSelectedMode (2);
			break;

		case GameMode.CompetitiveMode:
			modeDesc.text = "SET COUNT AND AI";
			ShowSelectedMode (0);
			break;
		case GameMode.ZombieMode:
			modeDesc.text = "CHOOSE LEVEL";
			ShowSelectedMode (0);
			break;
		}
	}
	public void ShowStoreOnly()
	{
		storeFps1.SetActive (true);
		wpFps1.SetActive (false);
		shopFps1.SetActive (false);
		setFps1.SetActive (false);
		mapFps1.SetActive (false);
		rankFps1.SetActive (false);
	}
	public void ShowLevel(bool bSelectedLevel)
	{
		// Must run before gameState is overwritten, or ExitBtn would return to LEVEL itself.
		preState = GameR.gameState;
		ShowMode ();
		GameR.gameState = GameState.LEVEL;
		storeFps1.SetActive (false);
		wpFps1.SetActive (false);
		shopFps1.SetActive (false);
		setFps1.SetActive (false);
		mapFps1.SetActive (true);
		rankFps1.SetActive (false);
		MapFps1.mapScript.HideMap ();
		ShowSelectedTab (0);


		// Map i is shown when curMapIndex is i+1. Every map that is not active gets a coin lock
		// showing its price.
		for (int i = 0; i < maps.Length; i++) {
			if (GameR.mapManager.curMapIndex == i + 1) {
				maps [i].gameObject.SetActive (true);
			} else {
				maps [i].gameObject.SetActive (false);
			}
			MapR map=GameR.mapManager.GetMapByIndex(i);
			Transform lockM=maps[i].parent.FindChild("lock COIN");
			if (map.active) {
				lockM.gameObject.SetActive (false);
			} else {
				lockM.gameObject.SetActive (true);
				lockM.FindChild ("Result").GetComponent<UILabel> ().text = string.Empty + map.price;
			}

		}

		switch (GameR.modeManager.curMode) {
		case GameMode.ZombieMode:
		case GameMode.HostageRescue:
		case GameMode.BreakBomb:
		case GameMode.LevelMode:
			// Level-based modes show the level grid and page arrows. Competitive mode shows the
			// enemy count and AI settings instead.
			gangsterAndAiSet.gameObject.SetActive (false);
			lr.gameObject.SetActive (true);
			level.gameObject.SetActive (true);
			ShowMapsInfo (bSelectedLevel);
			break;
		case GameMode.CompetitiveMode:
			gangsterAndAiSet.gameObject.SetActive (true);
			level.gameObject.SetActive (false);
			lr.gameObject.SetActive (false);
			ShowAiAndECount ();
			break;
		}

		coins.text = string.Empty + PlayerRManager.player.coins;		
	}

	/// <summary>
	/// Redraws the 16 slots of the current page. Levels up to the unlocked maximum are green with 0
	/// to 3 stars, and a star count outside that range leaves the stars as they were. Higher levels
	/// are black with no stars. When bSelectedLevel is false the selection becomes the unlocked
	/// maximum and is pushed to the mode manager; when true it is read back from it. The selected
	/// slot is then turned red.
	/// </summary>
	void ShowMapsInfo(bool bSelectedLevel)
	{
		for (int i = 0; i < levelCount; i++) {

			int level = curPage * levelCount + i + 1;
			UILabel numLabel=this.level.FindChild("Level" + (i+1)).FindChild("Num1").GetComponent<UILabel>();
			numLabel.text =string.Empty+level;

			UISprite levelBg=this.level.FindChild("Level" + (i+1)).FindChild("Background").GetComponent<UISprite>();
			Transform stars1=this.level.FindChild("Level" + (i+1)).FindChild("Stars1");
			Transform stars2=this.level.FindChild("Level" + (i+1)).FindChild("Stars2");
			Transform stars3=this.level.FindChild("Level" + (i+1)).FindChild("Stars3");

			int mLevel = 1;			
			switch (GameR.modeManager.curMode) {
			case GameMode.LevelMode:						
				mLevel = GameR.modeManager.getLevelModeLevel (GameR.mapManager.curMapIndex - 1);
				break;
			case GameMode.BreakBomb:						
				mLevel = GameR.modeManager.getBombBreakModeLevel (GameR.mapManager.curMapIndex - 1);
				break;

			case GameMode.HostageRescue:												
				mLevel = GameR.modeManager.getHostageRescueModeLevel (GameR.mapManager.curMapIndex - 1);
				break;
			case GameMode.CompetitiveMode:
				break;
			case GameMode.ZombieMode:
				mLevel = GameR.modeManager.getZombieModeLevel (GameR.mapManager.curMapIndex - 1);
				break;
			}
			Debug.Log ("modelevelmodelevelmodelevelmodelevelmodelevel:" + mLevel);
			if (mLevel >= level) { //levelshow
				numLabel.gameObject.SetActive (true);
				levelBg.color = Color.green;
				int cStar=GameR.modeManager.getStars(GameR.modeManager.curMode,GameR.mapManager.curMapIndex-1,level);
				switch(cStar)
				{
				case 0:
					stars1.gameObject.SetActive(false);
					stars2.gameObject.SetActive(false);
					stars3.gameObject.SetActive(false);
					break;
				case 1:
					stars1.gameObject.SetActive(true);
					stars2.gameObject.SetActive(false);
					stars3.gameObject.SetActive(false);
					break;
				case 2:
					stars1.gameObject.SetActive(true);
					stars2.gameObject.SetActive(true);
					stars3.gameObject.SetActive(false);
					break;
				case 3:
					stars1.gameObject.SetActive(true);
					stars2.gameObject.SetActive(true);
					stars3.gameObject.SetActive(true);
					break;
				}	
				
			} else { //levellock
				numLabel.gameObject.SetActive (true);
				levelBg.color = Color.black;
				stars1.gameObject.SetActive(false);
				stars2.gameObject.SetActive(false);
				stars3.gameObject.SetActive(false);
				Debug.Log ("LevelLock");
			}
			
			if (!bSelectedLevel) {
				curSelectLevel = mLevel;
				switch (GameR.modeManager.curMode) {
				case GameMode.LevelMode:						
					LevelModeManager.curSelectLevel = curSelectLevel;
					break;
				
				case GameMode.BreakBomb:						
					BreakBombModeManager.curSelectLevel = curSelectLevel;
					break;
				
				case GameMode.HostageRescue:
					
					HostageRescueModeManager.curSelectLevel = curSelectLevel;
					break;
				case GameMode.CompetitiveMode:
					break;
				case GameMode.ZombieMode:
					ZombieQModeManager.curSelectLevel = curSelectLevel;
					break;
				}
			}
			else
			{
				switch (GameR.modeManager.curMode) {
				case GameMode.LevelMode:						
					curSelectLevel = LevelModeManager.curSelectLevel;
					break;
				
				case GameMode.BreakBomb:						
					curSelectLevel = BreakBombModeManager.curSelectLevel;
					break;
				
				case GameMode.HostageRescue:
					
					curSelectLevel = HostageRescueModeManager.curSelectLevel;
					break;
				case GameMode.CompetitiveMode:
					break;
				case GameMode.ZombieMode:
					curSelectLevel = ZombieQModeManager.curSelectLevel;
					break;
				}

			}
			Debug.Log ("curSelectLevelcurSelectLevelcurSelectLevelcurSelectLevel:" + curSelectLevel);
			
			if (curSelectLevel == level) {
				levelBg.color=Color.red;
			}

		}

	}
	public void ShowSetting()
	{			
		GameR.gameState = GameState.SETTING;
		storeFps1.SetActive (true);
		wpFps1.SetActive (false);
		shopFps1.SetActive (false);
		mapFps1.SetActive (false);
		rankFps1.SetActive (false);
		MapFps1.mapScript.HideMap ();

		// Maps a value v onto the slider as v*0.5-0.1, so 1.0 shows at 0.4. SensitivityChange
		// inverts this, giving 0.2 at slider 0 and 2.2 at slider 1.
		sensitivity.value = GameR.sensitivityValue * 0.5f - 0.1f;
		sensitivityValue.text = "Adjust Sensitivity:" + GameR.sensitivityValue;
		defense.text = "Defense:" + PlayerRManager.player.defense;

		smoothSpeedSlider.value = GameR.smoothSpeed * 0.5f - 0.1f;
		smoothSpeedLabel.text = "Smooth Speed:" + GameR.smoothSpeed;

		setFps1.SetActive (true);
		ShowSelectedTab (4);
		if (GameR.gameStateChanged) {
			foreach (UITweener ut in setTweens) {				
				ut.ResetToBeginning ();
				ut.PlayForward ();
			}
			GameR.gameStateChanged = false;
		}
	}
	public void SensitivityChange()
	{
		// Inverse of the mapping in ShowSetting. A slider value of 0.4 gives 1.0.
		GameR.sensitivityValue = (sensitivity.value + 0.1f) * 2;
		sensitivityValue.text = "Adjust Sensitivity:" + GameR.sensitivityValue.ToString("0.00");
	}
	public void SmoothSpeedChange()
	{
		GameR.smoothSpeed = (smoothSpeedSlider.value + 0.1f) * 2;
		smoothSpeedLabel.text = "Smooth Speed:" + GameR.smoothSpeed.ToString("0.00");
	}
	/// <summary>
	/// Hides every store panel and the map, as used when returning to the main menu.
	/// </summary>
	void HideAll()
	{
		storeFps1.SetActive (false);
		wpFps1.SetActive (false);
		shopFps1.SetActive (false);
		setFps1.SetActive (false);
		mapFps1.SetActive (false);
		rankFps1.SetActive (false);
		MapFps1.mapScript.HideMap ();
	}



	/// <summary>
	/// Loads a scene named "map" plus the index, for example map3. With activation off, Unity stops
	/// the load at 0.9 progress until CompleteSlider allows it.
	/// </summary>
	IEnumerator loadScene() {
		LScene = "map" + GameR.mapManager.curMapIndex;
		Debug.Log (LScene);
		GameR.async = Application.LoadLevelAsync (LScene);
		GameR.async.allowSceneActivation = false;
		yield return GameR.async ;
	}
	public void ShowAiAndECount()
	{
		eCount.text = string.Empty + GangsterQModeManager.eCount;
		// The AI value 0 to 100 is shown on a 0 to 1 slider. AiSliderChange truncates, so 0.456
		// becomes 45.
		eAiSlider.value = GangsterQModeManager.ai / 100.0f;
	}
	public void AiSliderChange()
	{
		GangsterQModeManager.ai = (int)(eAiSlider.value * 100);
	}







	void OnGUI()
	{
		if (GameR.gameState == GameState.PROGRESS) {
			slider.value = GameR.async.progress;
			// Progress waits at 0.9 while activation is held, so that value counts as finished.
			// CompleteSlider is scheduled 0.1 seconds later to release the scene.
			if (GameR.async.progress >= 0.9f || GameR.async.isDone) {
				Invoke ("CompleteSlider", 0.1f);
				slider.value = 1.0f;
			}
		}
	}
	public void CompleteSlider()
	{
		GameR.async.allowSceneActivation = true;
	}
	/// <summary>
	/// Sets the preview sprite to match the scene name, reapplies both settings through GameR's
	/// setters, then enters PROGRESS, which blocks OnClick and lets OnGUI drive the slider.
	/// </summary>
	public void ShowProgressUI()
	{
		map.spriteName = "map" + GameR.mapManager.curMapIndex;
		GameR.SetSensitivityValue (GameR.sensitivityValue);
		GameR.SetSmoothSpeed (GameR.smoothSpeed);
		GameR.SetGameState (GameState.PROGRESS);
		loadToPlay.SetActive (true);
	}
}
