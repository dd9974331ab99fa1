// The host's part: builds what the scene holds for StoreFps1 and BBFull, calls Awake and Start on them
// as the engine would, opens the weapon tab as the menu would, then plays the commands read from
// standard input (see README) and prints what each changed.
using UnityEngine;

public class Program {

	public static StoreFps1 store;
	public static BBFull billboard;
	/// <summary>
	/// Every GameObject made through Make, in creation order. Send and Snapshot walk only this
	/// list, so the throwaway buttons made by Run's default case get no messages and never show in
	/// the printed changes.
	/// </summary>
	static List<GameObject> scene = new List<GameObject> ();

	static GameObject Make(string name, GameObject parent)
	{
		GameObject o = new GameObject (name);
		if (parent != null)
			o.transform.parent = parent.transform;
		scene.Add (o);
		return o;
	}
	/// <summary>
	/// Takes the component already on the new object before adding one. For T = Transform this
	/// returns the Transform the GameObject constructor made, so maps, level, lr and the like get
	/// no second Transform.
	/// </summary>
	static T Add<T>(string name, GameObject parent) where T : Component, new ()
	{
		GameObject o = Make (name, parent);
		return o.GetComponent<T> () ?? o.AddComponent<T> ();
	}
	/// <summary>
	/// Names are numbered from 1. For example, Many&lt;Transform&gt;("selectedTab", 5, p) makes
	/// selectedTab1 to selectedTab5 in array slots 0 to 4.
	/// </summary>
	static T[] Many<T>(string name, int n, GameObject parent) where T : Component, new ()
	{
		T[] a = new T[n];
		for (int i = 0; i < n; i++)
			a [i] = Add<T> (name + (i + 1), parent);
		return a;
	}

	/// <summary>
	/// Builds the scene, then sends Awake and Start, then opens the weapon tab. PlayerPrefs and the
	/// game's statics are left as they were, so a rebuild starts from whatever they hold.
	/// </summary>
	public static void Build()
	{
		// Clearing only drops earlier objects from Send and Snapshot. Their components stay in the
		// stub's Object list, so FindObjectsOfType still returns them after a rebuild.
		scene.Clear ();
		StoreFps1 s = store = Add<StoreFps1> ("StoreFps1", null);
		GameObject p = s.storeFps1 = Make ("storeFps1", null);
		s.coins = Add<UILabel> ("coins", p);
		s.selectedTab = Many<Transform> ("selectedTab", 5, p);

		GameObject wp = s.wpFps1 = Make ("wpFps1", p);
		s.wpName = Add<UILabel> ("wpName", wp);
		s.weapon = Add<UISprite> ("weapon", wp);
		s.weapon.localSize = new Vector2 (256, 128);
		s.weapon.atlas = Add<UIAtlas> ("atlas", wp);
		s.power = Add<UILabel> ("power", wp);
		s.frate = Add<UILabel> ("frate", wp);
		s.clips = Add<UILabel> ("clips", wp);
		s.price = Add<UILabel> ("price", wp);
		s.buyBtn = Make ("BuyBtn", wp);
		s.buyClipBtn = Make ("BuyClipBtn", wp);
		s.clipPrice = Add<UILabel> ("clipPrice", s.buyClipBtn);
		s.equipBtn = Make ("EquipBtn", wp);
		s.equip = Make ("equip", wp);
		WeaponR[] weapons = GameR.weaponManager.weapons;
		// Makes one list item per weapon, WeaponW1 upward. Each has a Name, a Price label inside a
		// Price child, and a lock child. The loop also registers a 256 by 128 sprite under each
		// weapon's spriteName in the shared atlas.
		s.wpList = Many<Transform> ("WeaponW", weapons.Length, wp);
		for (int i = 0; i < weapons.Length; i++) {
			GameObject item = s.wpList [i].gameObject;
			Add<UILabel> ("Name", item);
			Add<UILabel> ("Price", Make ("Price", item));
			Make ("lock", item);
			s.weapon.atlas.spriteList.Add (new UISpriteData { name = weapons [i].spriteName, width = 256, height = 128 });
		}

		GameObject shop = s.shopFps1 = Make ("shopFps1", p);
		s.wVFreeCoinsBtn = Make ("WVFreeCoinsBtn", shop);
		s.shopTweens = Many<UITweener> ("shopTween", 1, shop);

		GameObject set = s.setFps1 = Make ("setFps1", p);
		s.sensitivity = Add<UISlider> ("sensitivity", set);
		s.sensitivityValue = Add<UILabel> ("sensitivityValue", set);
		s.smoothSpeedSlider = Add<UISlider> ("smoothSpeedSlider", set);
		s.smoothSpeedLabel = Add<UILabel> ("smoothSpeedLabel", set);
		s.defense = Add<UILabel> ("defense", set);
		s.input = Add<UILabel> ("input", set);
		s.input.text = "0";
		s.setTweens = Many<UITweener> ("setTween", 1, set);

		GameObject rank = s.rankFps1 = Make ("rankFps1", p);
		s.levelModes = Many<UILabel> ("levelMode", 4, rank);
		s.hostageModes = Many<UILabel> ("hostageMode", 4, rank);
		s.customModes = Many<UILabel> ("customMode", 4, rank);
		s.rankTweens = Many<UITweener> ("rankTween", 1, rank);

		// Each maps entry is the selected child of a mission0N object, whose lock COIN child
		// carries the Result label. mapFps1 sits at the root, not under storeFps1.
		GameObject map = s.mapFps1 = Make ("mapFps1", null);
		s.maps = new Transform[6];
		for (int i = 0; i < 6; i++) {
			GameObject m = Make ("mission0" + (i + 1), map);
			s.maps [i] = Add<Transform> ("selected", m);
			Add<UILabel> ("Result", Make ("lock COIN", m));
		}
		s.selectModes = Many<Transform> ("selectMode", 3, map);
		s.modeDesc = Add<UILabel> ("modeDesc", map);
		s.level = Add<Transform> ("level", map);
		// Sixteen level cells, Level1 to Level16, each with Num1, Background and Stars1 to Stars3.
		for (int i = 1; i <= 16; i++) {
			GameObject l = Make ("Level" + i, s.level.gameObject);
			Add<UILabel> ("Num1", l);
			Add<UISprite> ("Background", l);
			Many<Transform> ("Stars", 3, l);
		}
		s.lr = Add<Transform> ("lr", map);
		s.gangsterAndAiSet = Add<Transform> ("gangsterAndAiSet", map);
		s.eCount = Add<UILabel> ("eCount", s.gangsterAndAiSet.gameObject);
		s.eAiSlider = Add<UISlider> ("eAiSlider", s.gangsterAndAiSet.gameObject);

		s.loadToPlay = Make ("loadToPlay", null);
		// Hidden until a level starts loading.
		s.loadToPlay.SetActive (false);
		s.map = Add<UISprite> ("map", s.loadToPlay);
		s.slider = Add<UISlider> ("slider", s.loadToPlay);

		Add<MenuFps1> ("menuFps1", null);
		Add<MapFps1> ("worldMap", null);
		Add<LevelInfoFps1> ("levelInfo", null).gameObject.SetActive (false);
		Add<UILabel> ("message", null).gameObject.AddComponent<ShowMessage> ();
		GameSoundResR sound = Add<GameSoundResR> ("sound", null);
		sound.gameObject.AddComponent<AudioSource> ();
		sound.buttonClick = new AudioClip { name = "click" };
		sound.buyBullet = new AudioClip { name = "buy" };
		sound.equip = new AudioClip { name = "equip" };

		Add<Camera> ("MainCamera", null).transform.position = new Vector3 (0, 0, -10);
		billboard = Add<BBFull> ("billboard", null);
		billboard._RotSpeed = 90;

		// Awake reaches every object before any Start, as the engine does, so a Start may use what
		// another object's Awake set. Both go in creation order.
		Send ("Awake");
		Send ("Start");
		MenuFps1.menuScript.ShowMenu (false);
		store.ShowWp ();
	}
	static void Send(string method)
	{
		foreach (GameObject o in scene)
			o.SendMessage (method);
	}

	// One command, as README lists them; prints what it changed.
	public static void Run(string line)
	{
		Dictionary<string, string> before = Snapshot ();
		string[] w = line.Split (' ');
		// Everything after the first space. A line with no space gives IndexOf -1, so arg is the
		// whole line, as with "Upgrade".
		string arg = line.Substring (line.IndexOf (' ') + 1);
		// A failing command prints its message, and the changes it made before failing are still
		// printed below.
		try {
			switch (w [0]) {
			case "type":
				store.input.text = arg;
				break;
			case "sensitivity":
				store.sensitivity.value = float.Parse (arg);
				store.SensitivityChange ();
				break;
			case "smooth":
				store.smoothSpeedSlider.value = float.Parse (arg);
				store.SmoothSpeedChange ();
				break;
			case "ai":
				store.eAiSlider.value = float.Parse (arg);
				store.AiSliderChange ();
				break;
			case "frame":
				// The pending scene load moves on before Update runs, so Update already sees the
				// new progress.
				Time.deltaTime = float.Parse (arg);
				if (GameR.async != null)
					GameR.async.Advance (Time.deltaTime);
				Send ("Update");
				Send ("OnGUI");
				Console.WriteLine ("billboard rotation " + billboard.transform.rotation);
				break;
			case "pref":
				PlayerPrefs.SetInt (w [1], int.Parse (w [2]));
				break;
			default:
				// Any other first word is a click. A fresh button named by that word, under a
				// parent named by the second word if there is one, becomes UIButton.current for
				// OnClick. For example, "Map1Mode2 Map3" clicks Map1Mode2 with parent Map3.
				GameObject b = new GameObject (w [0]);
				if (w.Length > 1)
					b.transform.parent = new GameObject (w [1]).transform;
				UIButton.current = b.AddComponent<UIButton> ();
				store.OnClick ();
				break;
			}
		} catch (Exception e) {
			Console.WriteLine ("error: " + e.Message);
		}
		// Prints only entries whose value changed, key then value, such as "storeFps1/coins:
		// 3800".
		foreach (KeyValuePair<string, string> kv in Snapshot ())
			if (before [kv.Key] != kv.Value)
				Console.WriteLine (kv.Key + kv.Value);
	}
	static Dictionary<string, string> Snapshot()
	{
		Dictionary<string, string> d = new Dictionary<string, string> ();
		foreach (GameObject o in scene) {
			string path = Path (o.transform);
			// activeSelf is the object's own flag, so a child of a hidden panel still reads shown.
			d [path + " "] = o.activeSelf ? "shown" : "hidden";
			UILabel label = o.GetComponent<UILabel> ();
			if (label != null)
				d [path + ": "] = label.text;
			UISprite sprite = o.GetComponent<UISprite> ();
			if (sprite != null)
				d [path + " sprite "] = sprite.spriteName + " " + sprite.color;
			UISlider slider = o.GetComponent<UISlider> ();
			if (slider != null)
				d [path + " slider "] = string.Empty + slider.value;
		}
		return d;
	}
	static string Path(Transform t)
	{
		// Joins names from the root down with slashes, e.g. storeFps1/wpFps1/price.
		return t.parent == null ? t.name : Path (t.parent) + "/" + t.name;
	}

	static void Main()
	{
		Build ();
		string line;
		// Reads commands until standard input ends.
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}
}
