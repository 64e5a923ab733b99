/*
 * Runs the tap-to-attack loop of a clicker game. Touches on Button become hits on the current
 * enemy, while FixedUpdate drains the enemy's HP by idle damage, counts down a boss timer and
 * respawns an enemy after a short delay. Most state is shared through static fields of
 * Game_Statistic and through the static Enemy, animEnemy and Ressurect here. On a kill, Dead
 * computes gold into giveMoney, drops a coin effect, updates counters and location progress
 * through CheckNeedKill, and sets Ressurect so that FixedUpdate calls NewEnemy once the delay runs
 * out.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;


public class Control : MonoBehaviour
{
	public GameObject[] Background;    //сюда бэки для локаций
	public UISlider HP_Monster;
	public UIGrid GridUnitScroll;

	private Camera MainCamera;

	public GameObject Button;
	/// <summary>
	/// Seconds between a death and the next spawn, counted down only while Ressurect is true; it is
	/// reset to .6 after each respawn, so an inspector value affects only the first one.
	/// </summary>
	public ObscuredFloat TimeRessurectMonster = .6f;
	public GameObject Skull;
	public GameObject Timer;
	public GameObject InfoPanel;
	public GameObject AchPanel;
	public GameObject ShopPanel;
	public GameObject ExitButton;
	public GameObject Sound;
	public GameObject CurrentBackground;

	public UILabel Text_Gold;
	public UILabel Text_DamageClick;
	public UILabel Text_EnemyHp;
	public UILabel Text_EnemyName;
	public UILabel NeedKill;
	public UILabel LevelLocation;
	public UILabel TimerBoss;
	/// <summary>
	/// Current enemy object, set together with En in NewEnemy; null until the first spawn.
	/// </summary>
	static public GameObject Enemy;
	public GameObject Respawn;
	public Enemy En;
	/// <summary>
	/// True from a kill until the respawn. Dead checks it, so a second call from FixedUpdate or
	/// ClickButton before the respawn counts nothing.
	/// </summary>
	static public ObscuredBool Ressurect;

	public GameObject[] Money;
	/// <summary>
	/// Hit and BuyPref are used round robin over 10 slots (indices 0..9) and CritPref over 5
	/// (0..4), so each array needs at least that many entries.
	/// </summary>
	public GameObject[] Hit;
	public GameObject[] AllEnemy;
	public GameObject[] AllMoney;
	public GameObject[] CritPref;
	public GameObject[] BuyPref;
	public GameObject[] TextMoney;
	public GameObject[] Text_MoneyRoot;

	ObscuredInt HitNumber;
	ObscuredInt CritChanceNumber;
	ObscuredInt BuyNumber;
	static public ObscuredInt TextMoneyNumber;

	public GameObject DropMoney;
	/// <summary>
	/// Gold worth of the last kill; Dead only stores it and AddGoldForKill credits it.
	/// </summary>
	public ObscuredDouble giveMoney;
	public ObscuredDouble giveMoneySkill;
	public ObscuredDouble giveMoneyVideo;
	public float timerBoss;
	/// <summary>
	/// Length of the click-budget window: when it drops below zero, checkClick is refilled to
	/// DefaultCheckClick and the window restarts at 1 second, so taps beyond the budget within a
	/// window are ignored.
	/// </summary>
	public float timer_checkClick;

	static public Animator animEnemy;

	public GameObject TreasureChest;

	static public ObscuredString MoneyFall;

	public ObscuredInt checkClick;

	public AudioClip Audio_ClickPanel;
	public AudioClip Audio_NextLevel;

	/// <summary>
	/// Result of the latest touch raycast whatever it hit; hit effects for taps and EffectBuy are
	/// placed at its point.
	/// </summary>
	RaycastHit hit;
	Game_Statistic GS;

	/// <summary>
	/// Needs Camera and Game_Statistic on the same GameObject as this component.
	/// </summary>
	void Awake ()
	{
		MainCamera = GetComponent<Camera> ();
		GS = GetComponent<Game_Statistic> ();		//для использования функций
	}

	// Use this for initialization
	void Start ()
	{
		// Fills the click budget, spawns the first enemy and writes the location and kill-progress
		// labels.
		checkClick = Game_Statistic.DefaultCheckClick;
		NewEnemy ();
		if (Localization.language == "Russian") {
			LevelLocation.text = Game_Statistic.CurrentLocation + " ур.";
		} else {
			LevelLocation.text = Game_Statistic.CurrentLocation + " lvl.";
		}
		NeedKill.text = Game_Statistic.CurrentMonsterKill + " / " + Game_Statistic.NeedMonsterKill;

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape opens the exit panel when none is open, or closes an open panel tagged Panel; it
		// is ignored during enchanting, and the click sound plays whenever the key is handled.
		if (Input.GetKeyUp (KeyCode.Escape) && !Enchante_Table.isEnchanted) {
			if (Game_Statistic.OpenPanel == null) {
				ExitButton.GetComponent<ControlPanel> ().OpenPanel ();
			} else if (Game_Statistic.OpenPanel.tag == "Panel") {
				Game_Statistic.OpenPanel.GetComponent<ControlPanel> ().ClosePanel ();
			}
			if (Audio.Sound) {
				Sound.audio.volume = .5f;
				Sound.audio.pitch = 1.05f;
				Sound.audio.clip = Audio_ClickPanel;
				Sound.audio.Play ();
			}
		}


		//------------------CLICK-----------------------

		for (int i = 0; i < Input.touchCount; i++) {
			// Only touches that began this frame count, and only those with index below
			// fingerTouch; with fingerTouch 2, indices 0 and 1 can attack.
			if (Input.GetTouch (i).phase.Equals (TouchPhase.Began)) {

				if (i < Game_Statistic.fingerTouch) {
					Ray ray = MainCamera.camera.ScreenPointToRay (Input.GetTouch (i).position);
					if (Physics.Raycast (ray, out hit)) {
						if (hit.collider.gameObject == Button) {
							// A tap attacks only with no panel open and budget left; each counted
							// tap uses one unit.
							if (Game_Statistic.OpenPanel == null && checkClick > 0) {
								checkClick--;
								ClickButton (true);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime is the fixed step, so the values below drain per second
	/// of game time.
	/// </summary>
	void FixedUpdate ()
	{
		if (Enemy != null && En.CurrentHP > 0) {
			// Idle damage per second is Dps times the idle bonus times the combo multiplier; Dead
			// follows as soon as HP reaches zero.
			En.CurrentHP -= (Game_Statistic.Dps * Game_Statistic.Talant_11_BonusDPSIdle * Game_Statistic.Combo_value_total) * Time.deltaTime;
				
			if (Localization.language == "Russian") {
				Text_EnemyHp.text = "" + string.Format ("{0:#,###0}", DoubleToText.CheckNumber (Math.Ceiling (En.CurrentHP))) + " ОЖ";
			} else {
				Text_EnemyHp.text = "" + string.Format ("{0:#,###0}", DoubleToText.CheckNumber (Math.Ceiling (En.CurrentHP))) + " HP";
			}
			HP_Monster.value = (float)(En.CurrentHP / En.MaxHP);

			if (En.CurrentHP <= 0) {
				Dead ();
			}
		}
		if (timer_checkClick >= 0) {
			timer_checkClick -= Time.deltaTime;
		} else {
			timer_checkClick = 1;
			checkClick = Game_Statistic.DefaultCheckClick;
		}


		// When the boss timer runs out, farm mode on an uncompleted location hands over to
		// FarmStopBossKillYou; otherwise the timer restarts at 30 + Talant_7_number seconds (35
		// for 5) and the boss heals to full.
		if (Game_Statistic.timerBossActive) {

			if (timerBoss > 0) {
				timerBoss -= Time.deltaTime;
				if (Localization.language == "Russian") {
					TimerBoss.text = "" + string.Format ("{0:#0.0}", timerBoss) + " сек";
				} else {
					TimerBoss.text = "" + string.Format ("{0:#0.0}", timerBoss) + " sec";
				}

			} else if ((Game_Statistic.FarmMode && Game_Statistic.CurrentLocation > Game_Statistic.LocationComplete)) {
				GS.FarmStopBossKillYou ();
			} else {
				timerBoss = 30 + Game_Statistic.Talant_7_number;
				En.CurrentHP = En.MaxHP;
			}
		}

		if (Ressurect) {
			if (TimeRessurectMonster >= 0f) {
				TimeRessurectMonster -= Time.deltaTime;
			} else {
				// Every fifth location is a boss location, so its timer is started before the boss
				// is spawned.
				if (Game_Statistic.CurrentLocation % 5 == 0) {
					timerBoss = 30 + Game_Statistic.Talant_7_number;
					NGUITools.SetActive (Timer, true);
					Game_Statistic.timerBossActive = true;
				}
				NewEnemy ();
				HP_Monster.value = 1;
				TimeRessurectMonster = .6f;
				Ressurect = false;
			}

		}



	}

	/// <summary>
	/// Hides the previous enemy and picks the next. A roll in 0..100 below Chanse_treasure gives
	/// the chest, but only off boss locations and while CanCreateTreasure is set; with
	/// Chanse_treasure 3, about 3% of spawns are chests. The flag is set again afterwards, so
	/// clearing it elsewhere suppresses the chest for one spawn only.
	/// </summary>
	public void NewEnemy ()
	{
		if (Enemy != null) {
			NGUITools.SetActive (Enemy, false);
		}
		Enemy = null;
		En = null;
		float chance = UnityEngine.Random.Range (0f, 100f);
		if (Game_Statistic.CanCreateTreasure && Game_Statistic.CurrentLocation % 5 != 0 && chance < Game_Statistic.Chanse_treasure) {
			Enemy = TreasureChest;
			En = Enemy.GetComponent<Enemy> ();
			En.TreasureSummon ();
		} else {
			Enemy = AllEnemy [UnityEngine.Random.Range (0, AllEnemy.Length)];
			En = Enemy.GetComponent<Enemy> ();
			En.SelectMonster ();
		}
		NGUITools.SetActive (Enemy, true);
		Game_Statistic.CanCreateTreasure = true;
	}

	/// <summary>
	/// click is true for a tap, which places effects at the raycast point; false places them at the
	/// enemy.
	/// </summary>
	public void ClickButton (bool click)
	{
		if (Enemy != null && En.CurrentHP > 0) {
			Game_Statistic.TimerTalantGold = 60f;
			Game_Statistic.TimerTalantDPS = 60f;

			if (Game_Statistic.Talant_Combo_Buy) {
				if (!Game_Statistic.Timer_idle_combo) {
					Game_Statistic.Timer_idle_combo = true;

					GS.Text_Dps.color = Color.yellow;
					GS.Text_Damage_Click.color = Color.yellow;
				}
				// Each click adds Talant_26_number to the combo multiplier and restarts its 5 s
				// timer; with total 1 and 0.1 per click, one click gives 1.1 and the shown Dps
				// grows by 10%.
				Game_Statistic.Combo_value_total += Game_Statistic.Talant_26_number;
				Game_Statistic.TimerTalantCombo = 5;
				Game_Statistic.Dps_CopyForText = Game_Statistic.Dps * Game_Statistic.Combo_value_total;
				if (Localization.language == "Russian") {
					GS.Text_Dps.text = "Дпс: " + DoubleToText.CheckNumber (Game_Statistic.Dps_CopyForText) + " (Комбо)";
				} else {
					GS.Text_Dps.text = "Dps: " + DoubleToText.CheckNumber (Game_Statistic.Dps_CopyForText) + " (Combo)";
				}

			}

			Game_Statistic.Talant4_BonusGoldIdle = Game_Statistic.Talant_11_BonusDPSIdle = 1;
			Game_Statistic.Talant_idle_gold = false;
			// When the idle DPS bonus was on, DPS is recalculated through DpsCheck now that the
			// multiplier is 1.
			if (Game_Statistic.Talant_idle_dps) {
				GS.DpsCheck (GS.AllUnits [1]);
				Game_Statistic.Talant_idle_dps = false;
			}

			Game_Statistic.Clicks++;
			float chance = UnityEngine.Random.Range (0f, 100f);





			// Crit chance is in percent, the sum of base chance, skill 3 and the enchant bonus of
			// the weapon level, checked against a 0..100 roll. Crit damage is TotalClickDamage ×
			// CritDamage × Talant_16_number; 100 × 2 × 1.5 deals 300.
			if (chance < Game_Statistic.ChanceCrit + Game_Statistic.Skill_3_Effect + Enchante_Table.Et.Table_Bonus_Critical [Enchante_Table.Enchant_Level_Weapon]) {
				En.CurrentHP -= Game_Statistic.TotalClickDamage * (Game_Statistic.CritDamage * Game_Statistic.Talant_16_number);
				if (click) {
					CritPref [CritChanceNumber].transform.position = hit.point;
				} else {
					CritPref [CritChanceNumber].transform.position = En.transform.position;
				}
				if (Audio.Sound) {
					CritPref [CritChanceNumber].audio.Play ();
				}
				if (Settings.Switch_Critical) {
					CritPref [CritChanceNumber].particleEmitter.Emit ();
				}

				if (click) {
					Hit [HitNumber].transform.position = hit.point;
				} else {
					Hit [HitNumber].transform.position = En.transform.position;
				}
				Hit [HitNumber].animation.Play ();
				// A crit advances both the hit slot and the crit slot, and plays the crit sound
				// rather than the hit sound.
				if (HitNumber < 9) {
					HitNumber++;
				} else {
					HitNumber = 0;
				}

				if (CritChanceNumber < 4) {
					CritChanceNumber++;
				} else {
					CritChanceNumber = 0;
				}


			} else {
				if (click) {
					Hit [HitNumber].transform.position = hit.point;
				} else {
					Hit [HitNumber].transform.position = En.transform.position;
				}
				Hit [HitNumber].animation.Play ();
				if (Audio.Sound) {
					// The pitch is randomised to 0.85..1.15 and playback starts 0.1 s in, so
					// repeated hits do not sound identical.
					Hit [HitNumber].audio.pitch = UnityEngine.Random.Range (.85f, 1.15f);
					Hit [HitNumber].audio.time = .1f;
					Hit [HitNumber].audio.Play ();
				}

				if (HitNumber < 9) {
					HitNumber++;
				} else {
					HitNumber = 0;
				}

				En.CurrentHP -= Game_Statistic.TotalClickDamage;
			}

			if (Localization.language == "Russian") {
				Text_EnemyHp.text = "" + string.Format ("{0:#,###0}", DoubleToText.CheckNumber (Math.Ceiling (En.CurrentHP))) + " ОЖ";
			} else {
				Text_EnemyHp.text = "" + string.Format ("{0:#,###0}", DoubleToText.CheckNumber (Math.Ceiling (En.CurrentHP))) + " HP";
			}
			HP_Monster.value = (float)(En.CurrentHP / En.MaxHP);
		
			if (En.CurrentHP <= 0) {
				Dead ();
			} else {
				// The hit animation plays only on a living monster, never on the chest, and only
				// when the monster setting is on.
				if (!En.Treasure && Settings.Switch_Monster) {
					animEnemy.Play ("Enemy_Hit");
				}
			}

			// With skill 5 active, each click pays a share of the enemy's gold value: 1% for
			// monsters, 0.1% for bosses, and 1% of the chest's boosted value (×9.5 ×
			// Talant_5_number), each doubled when Skill_8_Effect is 5. A monster worth 1000 with
			// all multipliers at 1 pays 10 per click.
			if (Game_Statistic.Skill_Active_5) {
				if (!En.Treasure) {
					if (En.Boss) {
						if (Game_Statistic.Skill_8_Effect == 5) {
							giveMoneySkill = En.Money * Game_Statistic.UpgradeMoney * Game_Statistic.Talant_1_number * Game_Statistic.Talant4_BonusGoldIdle * Game_Statistic.Skill_4_Effect * .002f * Game_Statistic.Talant_25_number;
						} else {
							giveMoneySkill = En.Money * Game_Statistic.UpgradeMoney * Game_Statistic.Talant_1_number * Game_Statistic.Talant4_BonusGoldIdle * Game_Statistic.Skill_4_Effect * .001f * Game_Statistic.Talant_25_number;
						}
					} else {
						if (Game_Statistic.Skill_8_Effect == 5) {
							giveMoneySkill = En.Money * Game_Statistic.UpgradeMoney * Game_Statistic.Talant_1_number * Game_Statistic.Talant4_BonusGoldIdle * Game_Statistic.Skill_4_Effect * .02f * Game_Statistic.Talant_25_number;
						} else {
							giveMoneySkill = En.Money * Game_Statistic.UpgradeMoney * Game_Statistic.Talant_1_number * Game_Statistic.Talant4_BonusGoldIdle * Game_Statistic.Skill_4_Effect * .01f * Game_Statistic.Talant_25_number;
						}
					}
				} else {
					if (Game_Statistic.Skill_8_Effect == 5) {
						giveMoneySkill = (En.Money * (9.5f * Game_Statistic.Talant_5_number)) * Game_Statistic.UpgradeMoney * Game_Statistic.Talant_1_number * Game_Statistic.Talant4_BonusGoldIdle * Game_Statistic.Skill_4_Effect * .02f * Game_Statistic.Talant_25_number;
					} else {
						giveMoneySkill = (En.Money * (9.5f * Game_Statistic.Talant_5_number)) * Game_Statistic.UpgradeMoney * Game_Statistic.Talant_1_number * Game_Statistic.Talant4_BonusGoldIdle * Game_Statistic.Skill_4_Effect * .01f * Game_Statistic.Talant_25_number;
					}
				}
				Game_Statistic.Gold += giveMoneySkill;
				Text_Gold.text = DoubleToText.CheckNumber (Game_Statistic.Gold);
			}

			// Refreshes the click-damage display after damage, combo and idle bonuses changed.
			GS.LightClickDamageCheck ();

		}
	}

	/// <summary>
	/// Runs once per death. Every 1000th kill saves, grants a lottery ticket and stores both ticket
	/// counters.
	/// </summary>
	void Dead ()
	{
		if (!Ressurect) {
			Game_Statistic.TotalKills++;
			if (Game_Statistic.TotalKills % 1000 == 0) {
				Game_Statistic.GS.Save ();
				Enchante_Table.Lottery_Bilet++;
				Enchante_Table.Copy_Lottery_Bilet++;
				ObscuredPrefs.SetInt ("Lottery_Bilet", Enchante_Table.Lottery_Bilet);
				ObscuredPrefs.SetInt ("Copy_Lottery_Bilet", Enchante_Table.Copy_Lottery_Bilet);
				Enchante_Table.Et.Text_Loterry_Bilet.text = "" + Enchante_Table.Lottery_Bilet;
			}
			if (Audio.Sound) {
				En.audio.Play ();
			}

			// A monster plays its death animation; the chest is hidden at once.
			if (!En.Treasure) {
				animEnemy.SetTrigger ("DEAD");
			} else {
				NGUITools.SetActive (Enemy, false);
			}
			int x;
			float chance = UnityEngine.Random.Range (0f, 100f);
			// Talant_6_number is the percent chance that this kill pays ten times the gold.
			if (chance < Game_Statistic.Talant_6_number) {
				x = 10;
			} else {
				x = 1;
			}

			// The enchant table gives a percent bonus, turned into a multiplier: 25 becomes 1.25.
			ObscuredDouble EnchantValue = Convert.ToDouble (Enchante_Table.Et.Table_Bonus_Money [Enchante_Table.Enchant_Level_Weapon]);
			EnchantValue /= 100;
			EnchantValue++;

			if (!En.Treasure) {
				giveMoney = En.Money * Game_Statistic.UpgradeMoney * Game_Statistic.Talant_1_number * Game_Statistic.Talant4_BonusGoldIdle * x * Game_Statistic.Skill_4_Effect * EnchantValue * Game_Statistic.AllDouble;

			} else {
				giveMoney = (En.Money * (9.5f * Game_Statistic.Talant_5_number)) * Game_Statistic.UpgradeMoney * Game_Statistic.Talant_1_number * Game_Statistic.Talant4_BonusGoldIdle * x * Game_Statistic.Skill_4_Effect * EnchantValue * Game_Statistic.AllDouble;

			}

			// The coin prefab depends on the location: location 1 uses index 0, 2 uses 0..1, 3
			// uses 0..3 and 4 uses 0..4 (the int Random.Range excludes its upper bound). Boss
			// locations and chests from location 5 up use index 8, and the rest use 0..7, so
			// AllMoney needs at least nine entries.
			if (Game_Statistic.CurrentLocation == 1) {
				DropMoney = AllMoney [0];
			} else if (Game_Statistic.CurrentLocation == 2) {
				DropMoney = AllMoney [UnityEngine.Random.Range (0, 2)];
			} else if (Game_Statistic.CurrentLocation == 3) {
				DropMoney = AllMoney [UnityEngine.Random.Range (0, 4)];
			} else if (Game_Statistic.CurrentLocation == 4) {
				DropMoney = AllMoney [UnityEngine.Random.Range (0, 5)];
			} else if (Game_Statistic.CurrentLocation % 5 == 0 || En.Treasure) {
				DropMoney = AllMoney [8];
			} else {
				DropMoney = AllMoney [UnityEngine.Random.Range (0, 8)];
			}

			// A drop still showing from an earlier kill is removed before it is reactivated and
			// restarted.
			if (DropMoney != null) {
				if (DropMoney.activeSelf) {
					DropMoney.GetComponent<MoneyFall> ().DestroyMoney ();
				}
			}

			NGUITools.SetActive (DropMoney, true);
			DropMoney.GetComponent<MoneyFall> ().MoneyAgain ();

			if (Localization.language == "Russian") {
				Text_EnemyHp.text = "Смерть";
			} else {
				Text_EnemyHp.text = "Dead";
			}
			// A boss kill stops the timer. From location 100, crystals are granted only once per
			// location, tracked by a stored per-location key; each tenth such location also grants
			// one free bless, once.
			if (En.Boss) {
				Game_Statistic.BossKilled++;
				NGUITools.SetActive (Timer, false);
				Game_Statistic.timerBossActive = false;
				if (Game_Statistic.CurrentLocation >= 100) {
					if (!ObscuredPrefs.GetBool ("Boss_Kill_lvl_" + Game_Statistic.CurrentLocation, false)) {
						Game_Statistic.Earned_Crystal += En.RewardBoss;
						Game_Statistic.NumberOfBoss++;
						ObscuredPrefs.SetInt ("NumberOfBoss", Game_Statistic.NumberOfBoss);
						ObscuredPrefs.SetDouble ("Earned_Crystal_New", Game_Statistic.Earned_Crystal);
						ObscuredPrefs.SetBool ("Boss_Kill_lvl_" + Game_Statistic.CurrentLocation, true);
						double a = Game_Statistic.Earned_Crystal;
						if (Localization.language == "Russian") {
							GS.Restart_text_crystal.text = "" + string.Format ("{0:#,###0}", a) + " кристаллов";
						} else {
							GS.Restart_text_crystal.text = "" + string.Format ("{0:#,###0}", a) + " crystals";
						}

					}
					if ((Game_Statistic.CurrentLocation % 10 == 0) && (!ObscuredPrefs.GetBool ("Bless_Gift_lvl_" + Game_Statistic.CurrentLocation, false))) {
						Game_Statistic.Free_Bless++;
						ObscuredPrefs.SetInt ("Free_Bless", Game_Statistic.Free_Bless);
						ObscuredPrefs.SetBool ("Bless_Gift_lvl_" + Game_Statistic.CurrentLocation, true);
						int s = Game_Statistic.Free_Bless;
						GS.UnusedBless.text = "" + string.Format ("{0:#,###0}", s);
						GS.RootUnusedBless.text = "" + string.Format ("{0:#,###0}", s);
					}
				}
			} else if (En.Treasure) {
				Game_Statistic.TreasureChestKills++;
			} else {
				Game_Statistic.MonsterKills++;
			}

			CheckNeedKill ();

			// Starts the respawn delay in FixedUpdate.
			Ressurect = true;
		}
	}

	/// <summary>
	/// Credits the gold stored by the last Dead; each call adds it again.
	/// </summary>
	public void AddGoldForKill ()
	{
		Game_Statistic.Gold += giveMoney;
		Text_Gold.text = DoubleToText.CheckNumber (Game_Statistic.Gold);
	}

	/// <summary>
	/// Plays the purchase effect at the latest raycast point using the next of 10 pooled slots.
	/// </summary>
	public void EffectBuy ()
	{
		BuyPref [BuyNumber].transform.position = hit.point;
		BuyPref [BuyNumber].particleEmitter.Emit ();
		if (Audio.Sound) {
			BuyPref [BuyNumber].audio.Play ();
		}
		if (BuyNumber < 9) {
			BuyNumber++;
		} else {
			BuyNumber = 0;
		}
	}

	/// <summary>
	/// Counts a kill toward progress only on an uncompleted location and only while below the
	/// target; the count is stored after each counted kill.
	/// </summary>
	public void CheckNeedKill ()
	{
		if (Game_Statistic.CurrentMonsterKill < Game_Statistic.NeedMonsterKill && Game_Statistic.CurrentLocation > Game_Statistic.LocationComplete) {
			Game_Statistic.CurrentMonsterKill++;
			NeedKill.text = Game_Statistic.CurrentMonsterKill + " / " + Game_Statistic.NeedMonsterKill;
			if (Game_Statistic.CurrentMonsterKill >= Game_Statistic.NeedMonsterKill) {
				NGUITools.SetActive (Skull, false);
				Game_Statistic.timerBossActive = false;
				// While the scroll block is up, farm mode advances and the sound plays, and
				// without farm mode CheckLevel (through LevelCheck below) lifts the block and marks
				// the next location ready. Otherwise this kill unlocks the next location.
				if (Game_Statistic.BlockScrollActive) {
					if (Game_Statistic.FarmMode) {
						GS.FarmNewLevel ();
					}
					if (Audio.Sound) {
						Sound.audio.volume = 1;
						Sound.audio.clip = Audio_NextLevel;
						Sound.audio.Play ();
					}
				} else {
					Game_Statistic.ReadyToNextLoc = true;
					NGUITools.SetActive (GS.BLock_LocScroll, false);
					Game_Statistic.BlockScrollActive = false;
				}

				GS.LevelCheck (false, true);
			} 
			ObscuredPrefs.SetInt ("CurrentMonsterKill", Game_Statistic.CurrentMonsterKill);
		}
	}

	/// <summary>
	/// Recomputes the kill target: 1 on boss locations, otherwise Talant_14_number truncated to an
	/// int. If a non-boss location already has enough kills, it is completed at once and the count
	/// is stored.
	/// </summary>
	public void BuyTalant14 ()
	{
		if (Game_Statistic.CurrentLocation % 5 == 0) {
			Game_Statistic.NeedMonsterKill = 1;
		} else {
			Game_Statistic.NeedMonsterKill = (int)Game_Statistic.Talant_14_number;
		}
		NeedKill.text = Game_Statistic.CurrentMonsterKill + " / " + Game_Statistic.NeedMonsterKill;
		if (Game_Statistic.CurrentMonsterKill >= Game_Statistic.NeedMonsterKill && Game_Statistic.CurrentLocation % 5 != 0) {
			NGUITools.SetActive (Skull, false);
			Game_Statistic.timerBossActive = false;
			Game_Statistic.ReadyToNextLoc = true;
			if (Game_Statistic.BlockScrollActive) {
				if (Audio.Sound) {
					Sound.audio.volume = 1;
					Sound.audio.clip = Audio_NextLevel;
					Sound.audio.Play ();
				}
			}
			NGUITools.SetActive (GS.BLock_LocScroll, false);
			Game_Statistic.BlockScrollActive = false;
			GS.LevelCheck (false, true);
			ObscuredPrefs.SetInt ("CurrentMonsterKill", Game_Statistic.CurrentMonsterKill);

		}
	}

	/// <summary>
	/// Syncs the skull, boss timer and scroll block with the current location's state, then
	/// switches the background.
	/// </summary>
	public void CheckLevel ()
	{

		if (Game_Statistic.CurrentLocation > Game_Statistic.LocationComplete) {
			NGUITools.SetActive (Skull, true);
			NeedKill.text = Game_Statistic.CurrentMonsterKill + " / " + Game_Statistic.NeedMonsterKill;
			if (Game_Statistic.CurrentMonsterKill >= Game_Statistic.NeedMonsterKill) {
				NGUITools.SetActive (Skull, false);
				NGUITools.SetActive (GS.BLock_LocScroll, false);
				Game_Statistic.BlockScrollActive = false;
				Game_Statistic.ReadyToNextLoc = true;
				if (Game_Statistic.CurrentLocation % 5 == 0) {
					NGUITools.SetActive (Timer, true);
					NGUITools.SetActive (Skull, false);
					Game_Statistic.timerBossActive = true;
				} else {
					NGUITools.SetActive (Timer, false);
				}
			} else if (Game_Statistic.CurrentLocation % 5 == 0) {
				NGUITools.SetActive (Timer, true);
				NGUITools.SetActive (Skull, false);
				Game_Statistic.timerBossActive = true;
			} else {
				NGUITools.SetActive (Timer, false);
				Game_Statistic.timerBossActive = false;
			}
		} else {
			NGUITools.SetActive (Skull, false);
			if (Game_Statistic.CurrentLocation % 5 == 0) {
				NGUITools.SetActive (Timer, true);
				NGUITools.SetActive (Skull, false);
				Game_Statistic.timerBossActive = true;
			} else {
				NGUITools.SetActive (Timer, false);
				Game_Statistic.timerBossActive = false;
			}
			NGUITools.SetActive (GS.BLock_LocScroll, false);
			Game_Statistic.BlockScrollActive = false;
		}

		// One background per ten locations: 1..10 use 0 and 11..20 use 1; for 20, 20 / 10 = 2 and
		// the % 10 step makes it 1.
		int z = Game_Statistic.CurrentLocation / 10;

		if (Game_Statistic.CurrentLocation % 10 == 0) {
			z--;
		}

		int i = z;

		// Indices above Background.Length wrap by subtracting it; with 8 backgrounds, 9 becomes 1.
		// An index equal to the length is not wrapped, and the range check below sends it, and
		// anything outside 0..7, to 0.
		while (i > Background.Length) {
			z = i = i - Background.Length;
		}

		if (z < 0 || z > 7) {
			z = 0;
		}

		// Swaps only when the location needs a different background.
		if (CurrentBackground.gameObject != Background [z].gameObject) {
			NGUITools.SetActive (CurrentBackground, false);
			NGUITools.SetActive (Background [z], true);
			CurrentBackground = Background [z];
		}
	}

	/// <summary>
	/// Same gold formula as a monster kill, but without the ×10 roll or the chest factor; bosses
	/// get a tenth. The result is only stored in giveMoneyVideo.
	/// </summary>
	public void CheckGiveMoneyForVideo ()
	{
		ObscuredDouble EnchantValue = Convert.ToDouble (Enchante_Table.Et.Table_Bonus_Money [Enchante_Table.Enchant_Level_Weapon]);
		EnchantValue /= 100;
		EnchantValue++;

		giveMoneyVideo = En.Money * Game_Statistic.UpgradeMoney * Game_Statistic.Talant_1_number * Game_Statistic.Talant4_BonusGoldIdle * Game_Statistic.Skill_4_Effect * EnchantValue * Game_Statistic.AllDouble;
		if (En.Boss) {
			giveMoneyVideo = En.Money * Game_Statistic.UpgradeMoney * Game_Statistic.Talant_1_number * Game_Statistic.Talant4_BonusGoldIdle * Game_Statistic.Skill_4_Effect * EnchantValue * Game_Statistic.AllDouble / 10;
		}

	}

	void OnGUI ()
	{
	}
}
