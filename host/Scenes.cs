// The scene builders: the start scene and the game scene as Unity would deserialise them. The named objects and
// inspector values are set here; every public object field still empty afterwards gets a new child object named
// after the field, carrying the component its type names (a plain object gets a UISprite).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public static class Scenes
{
	/// <summary>
	/// Host sets both before any game scene is built; Game copies them into Offline.urlCheckTime
	/// and Gift.urlCheckGift, so they must be set before Game runs.
	/// </summary>
	public static string TimeUrl, GiftUrl;
	public static GameObject TapButton;   // the monster's tap area
	/// <summary>
	/// Add records only components of this assembly, and Fill touches only fields this assembly
	/// declares.
	/// </summary>
	static readonly Assembly game = typeof(Control).Assembly;
	// Fields the scripts fill themselves (or find by tag) and that must stay empty in the scene.
	static readonly string[] runtime = { "Control.DropMoney", "Control.En", "ControlPanel.Father", "ControlPanel.Button_Buy_Mass", "ControlPanel.ParticleCamera", "ControlPanel.BlessCamera",
		"ControlPanel.Check", "ControlPanel.BuyInfo", "Music.LastMusic", "Music.Playnow" };
	/// <summary>
	/// Filled in creation order by Add; for a field whose type is a script, Fill takes the first
	/// matching entry, such as the Control on MainCamera.
	/// </summary>
	static List<Component> scripts;
	/// <summary>
	/// The Talants and the Enchante_Table are filled early with their own parent; this set makes
	/// the final loop skip them, so their children stay where that first fill put them.
	/// </summary>
	static HashSet<Component> filled;
	static Dictionary<string, object> values;      // field name -> the value it gets
	/// <summary>
	/// A "Type.field" key wins over a bare field name, so "Crystal.Button_Close" homes only
	/// Crystal's field of that name.
	/// </summary>
	static Dictionary<string, GameObject> homes;   // field name (or Type.field) -> the parent of its new child

	/// <summary>
	/// Scene 0 holds just one object carrying LoadLevel; Host registers Game for scenes 1 to 4.
	/// </summary>
	public static void Start()
	{
		new GameObject("Loader").AddComponent<LoadLevel>();
	}

	static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		if (tag != null) g.tag = tag;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Goes through Add(GameObject, Type), so game scripts added this way are recorded in scripts.
	/// </summary>
	static T Add<T>(GameObject g) where T : Component { return (T)Add(g, typeof(T)); }

	static Component Add(GameObject g, Type t)
	{
		Component c = g.AddComponent(t);
		if (t.Assembly == game) scripts.Add(c);
		return c;
	}

	static UILabel Label(string name, GameObject parent) { return Add<UILabel>(Go(name, parent)); }
	static AudioSource Sound(GameObject g, float length) { AudioSource s = Add<AudioSource>(g); s.clip = new AudioClip { name = g.name, length = length }; return s; }
	static T[] Many<T>(int n, Func<int, T> make) { return Enumerable.Range(0, n).Select(make).ToArray(); }
	/// <summary>
	/// The name must be a public field of the object's type; otherwise GetField returns null and
	/// the call throws.
	/// </summary>
	static void Set(object o, string field, object v) { o.GetType().GetField(field).SetValue(o, v); }

	public static void Game()
	{
		// Each build of a game scene starts with empty registries, so objects from an earlier
		// build are neither reused nor refilled.
		scripts = new List<Component>();
		filled = new HashSet<Component>();
		values = new Dictionary<string, object>();
		homes = new Dictionary<string, GameObject>();
		// Host shows a label whose parent is named MainCamera by its bare name, so labels on this
		// object keep short names.
		GameObject cam = Go("MainCamera", tag: "MainCamera");
		Add<Camera>(cam);
		Control cc = Add<Control>(cam);
		Game_Statistic gs = Add<Game_Statistic>(cam);
		Crystal cr = Add<Crystal>(cam);
		CheckAch ach = Add<CheckAch>(cam);
		Add<SaveLoadCloudGoogle>(cam);
		Offline off = Add<Offline>(cam);
		Gift gift = Add<Gift>(cam);
		Add<Link>(cam).canCheck = true;
		Add<LanguageSelect>(cam);
		Add<VideoPlay>(cam);
		Add<UIMailButton>(cam);
		Add<AudioSource>(cam);
		Camera particles = Add<Camera>(Go("CameraParticle", tag: "CameraParticle"));
		particles.depth = 1;
		Add<Camera>(Go("CameraBless", tag: "CameraBless")).enabled = false;
		Add<StartClose>(Go("StartOverlay", cam));
		Music music = Add<Music>(Go("Music"));
		Sound(music.gameObject, 0);
		music.Music_ = Many(2, i => new AudioClip { name = "Music_" + i, length = 120 });
		Add<UIMailButton>(Go("MailButton", cam));

		// Panels: each tagged Panel, closed by its own ControlPanel, opened by Open_<name> (the exit panel by Escape too;
		// the bless shop from the bless panel, which it hands back to when closed).
		Dictionary<string, GameObject> P = new Dictionary<string, GameObject>();
		foreach (string n in new[] { "Panel_Info_Restart", "Panel_Info_About", "Panel_Info_Info_History", "Panel_Info_Bless", "Panel_BuyCrystal", "Panel_BuyBless", "Panel_Info_BuyMulti", "Panel_Info_Enchant", "Panel_Exit", "Panel_Reset_Talants", "Panel_Offline", "Panel_Info_Bless_Reset", "TalantPanel" })
		{
			// Panels start inactive, so every child under them is inactive in the hierarchy until
			// the panel opens.
			GameObject p = P[n] = Go(n, cam, false, "Panel");
			p.transform.localPosition = new Vector3(1660, 900, 0);
			Add<ControlPanel>(p).Panel = p;
			// Every "Panel_" name except the offline and bless-reset panels gets an opener;
			// TalantPanel gets none. The bless shop's opener sits under Panel_Info_Bless, which
			// must come earlier in the list.
			if (n.StartsWith("Panel_") && n != "Panel_Offline" && n != "Panel_Info_Bless_Reset")
				Add<ControlPanel>(Go("Open_" + n, n == "Panel_BuyBless" ? P["Panel_Info_Bless"] : cam)).Panel = p;
		}
		// GameObject.Find sees only active objects; these openers sit directly under the active
		// camera, so both are found.
		cc.ExitButton = GameObject.Find("Open_Panel_Exit");
		cr.IconMultiBuy = GameObject.Find("Open_Panel_Info_BuyMulti");
		// GetComponent on the panel returns the ControlPanel added to the panel itself, not the
		// one on its opener.
		cr.CP_MultiClose = P["Panel_Info_BuyMulti"].GetComponent<ControlPanel>();
		values["Panel_after_resetBless"] = P["Panel_Info_Bless"];
		// ControlPanel.ParticleCamera is in runtime and stays empty; this value reaches only other
		// scripts' fields of that name.
		values["ParticleCamera"] = particles;
		gs.Text_Crystal = Label("Text_Crystal", cam);
		// Any script's CrystalValue field gets this same label, so both names write one label.
		values["CrystalValue"] = gs.Text_Crystal;
		// The labels and buttons a panel shows, whichever script writes them.
		foreach (string line in new[] { "Panel_Info_Restart Info_Restart_Text Cannot_Restart_Text Text_CrystalSoul Text_Accept_Restart",
			"Panel_Info_About Text_id", "Panel_Info_Info_History Text_id_history", "Panel_Info_Bless UnusedBless Text_Buy Text_Buy_Bless",
			"Panel_Info_Bless_Reset Text_Cost_Reset_Bless", "Panel_Info_BuyMulti Text_Cost_Multipack Text_Cost_Offline Text_Cost_2x Button_Buy_Multi Button_Buy_Double Button_Buy_Offline",
			"Panel_BuyCrystal Text_Cost_1 Text_Cost_2 Text_Cost_3 Text_Cost_4 Text_Cost_5 Crystal.Text_one_buy Crystal.Button_Close Crystal.background_yellow Crystal.background_black Crystal.background_white",
			"Panel_BuyBless Text_Cost_11 Text_Cost_12 Text_Cost_13 Text_Cost_14 Text_Cost_15 Crystal.Bless_Text_one_buy Crystal.Bless_Button_Close Crystal.Bless_background_yellow Crystal.Bless_background_black Crystal.Bless_background_white" })
		{
			// The first word is the panel and the rest are field keys homed under it; keys with a
			// "Crystal." prefix apply only to Crystal's fields.
			string[] w = line.Split(' ');
			foreach (string n in w.Skip(1))
				homes[n] = P[w[0]];
		}
		for (int i = 1; i <= 10; i++)
			homes["Text_Crystal_Buy_" + i] = P["Panel_BuyCrystal"];
		for (int i = 1; i <= 5; i++)
		{
			homes["Text_Cost_once_" + i] = P["Panel_BuyCrystal"];
			homes["Text_Bless_Cost_once_" + i] = P["Panel_BuyBless"];
		}

		// Menu tabs: 1 units and talents, 2 skills, 3 statistics, 4 settings; every tab's content starts active so its
		// scripts wake, and Tab_1 opens itself at Start.
		Tab[] tabs = Many(4, i => Add<Tab>(Go("Tab_" + (i + 1), cam)));
		foreach (Tab t in tabs)
		{
			t.Inside = Go("Inside", t.gameObject);
			// Each tab gets a scroll view with a panel in Inside and a scroll bar in Inside_2.
			Add<UIScrollView>(t.Inside);
			Add<UIPanel>(t.Inside);
			Add<UIScrollBar>(t.Inside_2 = Go("Inside_2", t.gameObject));
			// Tab_1's OtherTab holds Tab_2 to Tab_4, and likewise for each tab.
			t.OtherTab = tabs.Where(o => o != t).Select(o => o.gameObject).ToArray();
		}
		gs.Tab_1 = tabs[0].gameObject;
		gs.TabSkillPanel = tabs[1];
		gs.TabStatPanel = tabs[2];
		// This covers every public Game_Statistic field starting with "Stat_", such as the
		// Stat_BuyUnits label that Units.Buy writes.
		foreach (FieldInfo f in typeof(Game_Statistic).GetFields().Where(f => f.Name.StartsWith("Stat_")))
			homes[f.Name] = tabs[2].Inside;

		// Units: Unit_1 the hero (click damage), Unit_2.. the damage per second; each with its bless icon.
		List<Units> units = new List<Units>();
		for (int n = 1; n <= 10; n++)
		{
			GameObject ug = Go("Unit_" + n, tabs[0].Inside, tag: "Units");
			Units u = Add<Units>(ug);
			// Units.StartData switches this collider on or off from the saved hide flag, so the
			// unit object needs one.
			Add<Collider>(ug);
			u.Number = n;
			u.Dps = Math.Pow(5, n - 1);
			// Unit 3 gets Dps 25 and Cost 360; Units.Awake keeps this Cost as the price of level
			// 0.
			u.Cost = 10 * Math.Pow(6, n - 1);
			GameObject bi = Go("BlessIcon_" + n, ug);
			bi.layer = LayerMask.NameToLayer("EffectBless");
			Add<ControlPanel>(bi).Panel = P["Panel_Info_Bless_Reset"];
			Add<BlessIcon>(bi).Father = ug;
			u.BlessIcon = Add<UISprite>(bi);
			u.Bles_Coll = Add<Collider>(bi);
			// Units.ChangeBlessView switches both on once the unit has a bless level above zero.
			u.BlessIcon.enabled = u.Bles_Coll.enabled = false;
			units.Add(u);
		}
		gs.Unit_1 = units[0];
		// Both lists hold units 2 to 10, nine in all; the hero stays apart in Unit_1.
		gs.AllUnits = units.Skip(1).Select(u => u.gameObject).ToArray();
		off.allUnits = units.Skip(1).ToArray();
		gs.X_Purchase = Go("X_Purchase", cam, false);
		int[] amounts = { 1, 10, 25, 100 };
		string[] xs = { "x1", "x_10", "x_25", "x_100" };
		for (int i = 0; i < 4; i++)
		{
			X_SelectBuy x = Add<X_SelectBuy>(Go(xs[i], gs.X_Purchase));
			x.Amount = amounts[i];
			// The object names double as Game_Statistic field names, from x1 through x_100.
			Set(gs, xs[i], x);
		}

		// Talents: 26 slots sharing one talent panel with its buy buttons (hold to buy on both).
		GameObject tp = P["TalantPanel"];
		GameObject[] ding = Many(7, i => { GameObject g = Go("sound_crystal_" + i, tp); Sound(g, 0.5f); return g; });
		foreach (string n in new[] { "ButtonBuy", "Button_Buy_Mass" })
		{
			// ButtonBuy starts active and Button_Buy_Mass inactive; both share the seven sounds
			// and differ only in the mass flag.
			GameObject b = Go(n, tp, n == "ButtonBuy");
			TalantBuy tb = Add<TalantBuy>(b);
			tb.sound_crystal = ding;
			Talant_MassBuy m = Add<Talant_MassBuy>(b);
			m.TB = tb;
			m.mass = n != "ButtonBuy";
		}
		gs.Panel_Talants = Go("Panel_Talants", tabs[0].Inside);
		// Indexed by talent number, so slot 0 is unused; only talents 9, 14, 15 and 18 get a
		// nonzero MaximumLevel.
		int[] caps = new int[27];
		caps[9] = 25;
		caps[14] = 9;
		caps[15] = 25;
		caps[18] = 10;
		gs.Talants = Many(26, i =>
		{
			GameObject g = Go("Talant_" + (i + 1), gs.Panel_Talants, tag: "Talant");
			Talants t = Add<Talants>(g);
			t.Number = i + 1;
			t.MaximumLevel = caps[i + 1];
			t.TalantPanel = tp;
			t.talant_name_eng = t.talant_info_eng = "Talent " + (i + 1);
			t.talant_name_rus = t.talant_info_rus = "Талант " + (i + 1);
			t.Text_Level = Label("Text_Level", g);
			t.Icon = Add<UISprite>(Go("Icon", g));
			t.Talant_Sprite = Add<UISprite>(Go("Talant_Sprite", g));
			// Empty fields get children under the shared talent panel; Child reuses a child of
			// that name, so the first talent creates it and the other 25 share it. A field whose
			// script type has no instance yet gets a new child too.
			Fill(t, tp);
			return t;
		});

		// Skills 1 to 9 on the skill tab.
		GameObject hit1 = Go("Skill_1_Hit", cam, false);
		Add<Animation>(hit1);
		SkillUse[] su = Many(9, i => Add<SkillUse>(Go("Skill_" + (i + 1), tabs[1].Inside)));
		for (int i = 0; i < 9; i++)
		{
			Add<Collider>(su[i].gameObject);
			// The nine skills are made before this loop, so su[7] already exists and each skill
			// points at the eighth.
			su[i].SU_8 = su[7];
			su[i].Skill_1_Hit = hit1;
			Set(gs, "SU_" + (i + 1), su[i]);
		}

		// Settings 1 to 4 on the settings tab, each with its localized on/off label.
		for (int n = 1; n <= 4; n++)
		{
			Settings s = Add<Settings>(Go("Settings_" + n, tabs[3].Inside));
			s.number = n;
			s.Text_switch = Label("Text_switch", s.gameObject);
			Add<UILocalize>(s.Text_switch.gameObject);
		}

		// The location strip, backgrounds, the monster with its tap area, effects, coins and floating gold texts.
		gs.Loc_Scene = Many(5, i => Add<Location>(Go("Location_" + i, cam)).gameObject);
		// Only Background_0 starts active.
		cc.Background = Many(8, i => Go("Background_" + i, cam, i == 0));
		cc.CurrentBackground = cc.Background[0];
		cc.timerBoss = 30;
		cc.Button = TapButton = Go("Button", cam);
		// Screen size comes from Host.Start, so at 1920×1080 the tap area sits at (960, 540) with
		// a collider of (960, 540, 1).
		TapButton.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		Add<Collider>(TapButton).size = new Vector3(Screen.width / 2f, Screen.height / 2f, 1);
		cc.Hit = Many(10, i => { GameObject g = Go("Hit_" + i, cam); Add<Animation>(g); Add<UISprite>(g); Sound(g, 0.3f); return g; });
		cc.CritPref = Many(5, i => { GameObject g = Go("CritPref_" + i, cam); Add<ParticleEmitter>(g); Sound(g, 0.5f); return g; });
		cc.BuyPref = Many(10, i => { GameObject g = Go("BuyPref_" + i, cam); Add<ParticleEmitter>(g); Sound(g, 0.5f); return g; });
		cc.Sound = Go("Sound", cam);
		Sound(cc.Sound, 1);
		cc.Audio_ClickPanel = new AudioClip { name = "Audio_ClickPanel", length = 0.2f };
		cc.Audio_NextLevel = new AudioClip { name = "Audio_NextLevel", length = 1 };
		cc.Respawn = Go("Respawn", cam);
		cc.Text_MoneyRoot = Many(16, i => Go("Text_MoneyRoot_" + i, cc.Respawn));
		cc.TextMoney = Many(16, i => { UILabel l = Label("TextMoney_" + i, cc.Text_MoneyRoot[i]); Add<Animation>(l.gameObject); return l.gameObject; });
		AnimationClip[] falls = Many(16, i => new AnimationClip { name = "MoneyFall_" + i });
		cc.AllMoney = Many(9, i =>
		{
			GameObject g = Go("AllMoney_" + i, cam, false);
			MoneyFall mf = Add<MoneyFall>(g);
			mf.Number = i + 1;
			mf.MoneyFallAnim = falls;
			mf.Respawn = cc.Respawn.transform;
			// AllMoney_2 gets Number 3 and coins Coin_0 to Coin_2: each pack holds one coin more
			// than its index.
			for (int k = 0; k <= i; k++)
			{
				GameObject coin = Go("Coin_" + k, g, tag: "Money");
				Add<Animation>(coin);
				Add<Renderer>(coin).sortingOrder = 5;
			}
			return g;
		});
		cc.AllEnemy = Many(4, i => Monster("Enemy_" + (i + 1), "Monster " + (i + 1), "Монстр " + (i + 1), cam));
		cc.TreasureChest = Monster("TreasureChest", "Treasure chest", "Сундук", cam);

		// Shop: crystal and bless packs (1-5 repeatable, 6-10 once), the multi-buy panel, coupons in the enchant panel.
		GameObject bc = P["Panel_BuyCrystal"], bb = P["Panel_BuyBless"], bm = P["Panel_Info_BuyMulti"], pe = P["Panel_Info_Enchant"];
		cr.BlockRepeatBuy = Go("BlockRepeatBuy", bc, false);
		cr.BlockRepeatBuyBless = Go("BlockRepeatBuyBless", bb, false);
		// Repeatable packs get counts 1 to 5, and one-time packs 6 to 10 under names built from
		// these arrays. For i = 0 that is Button_buy_1 (1, 0), ButtonBuy_500 (6, 0),
		// Bless_Button_buy_1 (0, 1) and Bless_ButtonBuy_5 (0, 6).
		string[] once = { "500", "1200", "2500", "6500", "14000" }, bonce = { "5", "15", "38", "110", "280" };
		for (int i = 0; i < 5; i++)
		{
			Pack(cr, "Button_buy_" + (i + 1), bc, i + 1, 0, cr.BlockRepeatBuy);
			Pack(cr, "ButtonBuy_" + once[i], bc, i + 6, 0, cr.BlockRepeatBuy);
			Pack(cr, "Bless_Button_buy_" + (i + 1), bb, 0, i + 1, cr.BlockRepeatBuyBless);
			Pack(cr, "Bless_ButtonBuy_" + bonce[i], bb, 0, i + 6, cr.BlockRepeatBuyBless);
		}
		foreach (string n in new[] { "Check_MultiPack", "Check_MultiOffline", "Check_Multi_Double" })
			Set(cr, n, Go(n, bm, false));

		// The enchant table: always awake; its screens sit in the enchant panel.
		Enchante_Table et = gs.et = Add<Enchante_Table>(Go("EnchantTable", cam));
		Add<AudioSource>(et.gameObject);
		et.Panel_Enchant = Go("Panel_Enchant", pe);
		et.Panel_BuyLottery = Go("Panel_BuyLottery", pe, false);
		et.Panel_Info = Go("Panel_Info", pe, false);
		et.Button_Exchange = Go("Button_Exchange", et.Panel_Enchant, false);
		et.Block_Enchant = Go("Block_Enchant", et.Panel_Enchant, false);
		// Each table covers enchant levels 0 to 21; level 3 gives 30 on Dps, which GetMyDPS turns
		// into a factor of 1 + 30/100 = 1.3.
		et.Table_Bonus_Damage = Many(22, i => (ObscuredInt)(i * 10));
		et.Table_Bonus_Dps = Many(22, i => (ObscuredInt)(i * 10));
		et.Table_Bonus_Money = Many(22, i => (ObscuredInt)(i * 10));
		et.Table_Bonus_TimeSkill = Many(22, i => (ObscuredInt)(i * 2));
		et.Table_Bonus_Critical = Many(22, i => (ObscuredInt)i);
		et.allHits = cc.Hit.Select(h => h.GetComponent<UISprite>()).ToArray();
		et.defaultButtonColor = et.normalButtonColor = Color.white;
		et.Succes = new AudioClip { name = "Succes", length = 1 };
		et.Fail = new AudioClip { name = "Fail", length = 1 };
		cr.BlockRepeatCoupons = Go("BlockRepeatCoupons", et.Panel_BuyLottery, false);
		for (int i = 1; i <= 5; i++)
		{
			CouponBuy_ID c = Add<CouponBuy_ID>(Go("Coupon_" + i, et.Panel_BuyLottery));
			c.buy_coupon_count = i;
			c.BlockRepeatBuy = cr.BlockRepeatCoupons;
			c.CR = cr;
			homes["Text_Cost_Coupon_" + i] = et.Panel_BuyLottery;
		}
		homes["Button_Free_Coupon"] = et.Panel_BuyLottery;
		Fill(et, et.Panel_Enchant);

		// Achievements, the review prompt, the talent reset, the offline and gift screens, the servers.
		GameObject achs = Go("AchPanel", cam);
		cc.AchPanel = achs;
		// Each Achievements.AddReward adds 5/100 = 0.05 to AchBonusDps.
		ach.Achievements = Many(77, i => { Achievements a = Add<Achievements>(Go("Achievement_" + i, achs)); a.Reward = 5; return a.gameObject; });
		gs.Panel_info_otziv = Go("Panel_info_otziv", cam, false);
		foreach (string n in new[] { "Otziv_Now", "Otziv_Later", "Otziv_Never" })
		{
			GameObject b = Go(n, gs.Panel_info_otziv);
			// With colliders off, Host's press refuses these buttons until a script turns the
			// colliders on.
			Add<Collider>(b).enabled = false;
			Set(gs, n, b);
		}
		gs.ResetTalantsButton = Go("ResetTalantsButton", cam);
		Add<ResetTalants>(gs.ResetTalantsButton).Panel = P["Panel_Reset_Talants"];
		Add<Collider>(gs.ResetTalantsButton);
		off.urlCheckTime = TimeUrl;
		off.Panel_Offline = P["Panel_Offline"];
		off.Text_Gold = Label("Text_Gold", off.Panel_Offline);
		gift.urlCheckGift = GiftUrl;
		gift.list_key_gift = new ObscuredString[10];
		gift.label_history = Many(10, i => Label("label_history_" + i, P["Panel_Info_Info_History"]));

		// Count is reread on each pass, so scripts that Child adds during a fill join the list and
		// are filled in turn.
		for (int i = 0; i < scripts.Count; i++)
			Fill(scripts[i], scripts[i].gameObject);
	}

	static GameObject Monster(string name, string eng, string rus, GameObject parent)
	{
		// The Animator matters: Enemy.SelectMonster hands it to Control.animEnemy.
		GameObject g = Go(name, parent, false);
		Enemy e = Add<Enemy>(g);
		e.enemy_name_eng = eng;
		e.enemy_name_rus = rus;
		Add<Animator>(g);
		Sound(g, 0.5f);
		return g;
	}

	static void Pack(Crystal cr, string name, GameObject parent, int crystals, int blesses, GameObject block)
	{
		PackBuy_ID p = Add<PackBuy_ID>(Go(name, parent));
		p.buy_crystal_count = crystals;
		p.buy_bless_count = blesses;
		p.BlockRepeatBuy = block;
		p.CR = cr;
		// Crystal must have a public field named after each pack button.
		Set(cr, name, p.gameObject);
	}

	// Fills the empty public object fields of a script: the value `values` names for the field, an existing script of
	// the field's type, or a new child named after the field, under the object `homes` names or else under `parent`.
	static void Fill(Component c, GameObject parent)
	{
		// HashSet.Add returns false for a component already filled, so a second call does nothing.
		if (!filled.Add(c)) return;
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			string key = c.GetType().Name + "." + f.Name;
			object v = f.GetValue(c);
			// Fields that already hold a value are skipped, and so is every value-type field,
			// since its boxed value is never null. A UnityEngine.Object that compares equal to
			// null still counts as empty.
			if (f.DeclaringType.Assembly != game || runtime.Contains(key) || v != null && !(v is UnityEngine.Object o && o == null)) continue;
			// For example, Crystal.Button_Close goes under Panel_BuyCrystal through its "Crystal."
			// key before the bare name or the script's own object is tried.
			GameObject home = homes.TryGetValue(key, out GameObject h1) ? h1 : homes.TryGetValue(f.Name, out GameObject h2) ? h2 : parent;
			// Only the bare field name is looked up here; a miss leaves v null for the branches
			// below, and types matched by none of them, such as strings, are left alone.
			if (values.TryGetValue(f.Name, out v)) { }
			else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
			else if (t == typeof(AudioClip)) v = new AudioClip { name = f.Name, length = 1 };
			else if (t == typeof(AnimationClip)) v = new AnimationClip { name = f.Name };
			else if (t.Assembly == game && scripts.Any(t.IsInstanceOfType)) v = scripts.First(t.IsInstanceOfType);
			else if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) v = Child(home, f.Name, t);
			else continue;
			f.SetValue(c, v);
		}
	}

	static object Child(GameObject parent, string name, Type t)
	{
		GameObject g = null;
		// If several direct children share the name, the last one wins.
		foreach (Transform ch in parent.transform)
			if (ch.name == name) g = ch.gameObject;
		if (g == null)
		{
			g = Go(name, parent);
			if (t == typeof(GameObject)) Add<UISprite>(g);
		}
		// A new game script added here is recorded by Add and gets filled in the final loop of
		// Game.
		return t == typeof(GameObject) ? g : g.GetComponent(t) ?? Add(g, t);
	}
}
