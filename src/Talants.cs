/*
 * Drives one talent slot and the detail panel it opens. Awake loads the saved level for this
 * Number from ObscuredPrefs and sets the slot's level label and tint. OpenPanel shows the panel
 * and makes this component TalantBuy.Father. It then calls CheckCost, which fills TotalCost and
 * the bonus labels from Game_Statistic's Talant_N_number values, and afterwards colours the buy
 * text by comparing the cost with Game_Statistic.NewCrystal_Value. Every visible text picks
 * Russian or English from Localization.language.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Talants : MonoBehaviour
{
	public Camera ParticleCamera;

	public GameObject TalantPanel;

	public GameObject ButtonBuy;

	public GameObject Button_Buy_Mass;

	public UILabel Talant_Panel_Level;

	public UILabel Talant_Panel_Cost;

	public UILabel Talant_Panel_Info;

	public UILabel Text_Level;

	public UILabel Text_Name;

	public UILabel Text_Open;

	public UILabel Text_MaximumLevel;

	public UILabel Text_NextLevel;

	public UILabel Text_CurrentLevelPercent;

	public UILabel Text_NextLevelPercent;

	public UILabel Text_Upgrade_1000;

	public UISprite Talant_Icon;

	public UISprite Icon;

	public UISprite Talant_Sprite;

	public ObscuredString talant_name_rus;

	public ObscuredString talant_name_eng;

	public ObscuredString talant_info_rus;

	public ObscuredString talant_info_eng;

	/// <summary>
	/// Number selects the saved key suffix and the cost and bonus branch in CheckCost. It also
	/// picks the icon atlas (atlas_1 below 18) and decides whether the mass buy button can appear
	/// (12 only).
	/// </summary>
	public ObscuredInt Number;

	/// <summary>
	/// Level is loaded in Awake from the key "Talant_Lvl_" plus Number, so Number 7 reads
	/// "Talant_Lvl_7". A missing key gives 0, which means the talent is not yet learned.
	/// </summary>
	public ObscuredInt Level;

	/// <summary>
	/// TotalCost is written only by CheckCost, and OpenPanel compares it against the crystal
	/// balance.
	/// </summary>
	public ObscuredInt TotalCost;

	/// <summary>
	/// A MaximumLevel of 0 means no cap: the buy button stays active and the panel reports none.
	/// </summary>
	public ObscuredInt MaximumLevel;

	/// <summary>
	/// Unactive is the dark tint given to the slot sprite while Level is 0.
	/// </summary>
	private Color Unactive = new Color(0.2f, 0.2f, 0.2f);

	private void Awake()
	{
		this.Level = ObscuredPrefs.GetInt("Talant_Lvl_" + this.Number, 0);
		// An unlearned talent shows no level number and a dimmed sprite.
		if (this.Level == 0)
		{
			this.Text_Level.text = string.Empty;
			this.Talant_Sprite.color = this.Unactive;
			return;
		}
		// At this point Level is non-zero, so a level equal to a non-zero cap shows the localized
		// Max label instead of the number.
		if (this.MaximumLevel != 0 && this.Level == this.MaximumLevel)
		{
			if (Localization.language == "Russian")
			{
				this.Text_Level.text = "Макс.";
				return;
			}
			this.Text_Level.text = "Max.";
			return;
		}
		else
		{
			// Prepending an empty string turns the level into its decimal text.
			this.Text_Level.text = string.Empty + this.Level;
		}
	}

	private void Start()
	{
		// The particle camera is found once by tag, and OpenPanel later lowers its depth.
		this.ParticleCamera = GameObject.FindGameObjectWithTag("CameraParticle").camera;
	}

	public void OpenPanel()
	{
		// A depth of -1 makes this camera render before cameras with a higher depth, so their
		// output draws over its particles.
		this.ParticleCamera.depth = -1f;
		NGUITools.SetActive(this.TalantPanel, true);
		if (this.MaximumLevel != 0)
		{
			if (Localization.language == "Russian")
			{
				this.Text_MaximumLevel.text = "Максимальный уровень: " + this.MaximumLevel;
			}
			else
			{
				this.Text_MaximumLevel.text = "Maximum level: " + this.MaximumLevel;
			}
		}
		else if (Localization.language == "Russian")
		{
			this.Text_MaximumLevel.text = "Максимальный уровень: нет";
		}
		else
		{
			this.Text_MaximumLevel.text = "Maximum level: none";
		}
		// Registers this slot as the one TalantBuy works on, which is also the object
		// Talant_MassBuy checks for Number 12.
		TalantBuy.Father = base.GetComponent<Talants>();
		// CheckCost must run first because the colour checks below read the TotalCost it sets.
		this.CheckCost();
		// A learned talent is priced at TotalCost. An unlearned one is priced at
		// Game_Statistic.Talant_Cost_Slot, and that price overwrites the cost label CheckCost just
		// wrote.
		if (this.Level >= 1)
		{
			if (Localization.language == "Russian")
			{
				this.Text_Open.text = "Улучшить";
			}
			else
			{
				this.Text_Open.text = "Upgrade";
			}
			if (Game_Statistic.NewCrystal_Value >= this.TotalCost)
			{
				this.Text_Open.color = Color.green;
			}
			else
			{
				this.Text_Open.color = Color.red;
			}
		}
		else
		{
			if (Game_Statistic.NewCrystal_Value >= Game_Statistic.Talant_Cost_Slot)
			{
				this.Text_Open.color = Color.green;
			}
			else
			{
				this.Text_Open.color = Color.red;
			}
			int talant_Cost_Slot = Game_Statistic.Talant_Cost_Slot;
			// The format {0:#,###0} groups thousands with the current culture's separator, so
			// 12500 becomes 12,500 with a comma separator, and 0 still prints as 0.
			this.Talant_Panel_Cost.text = string.Empty + string.Format("{0:#,###0}", talant_Cost_Slot);
			if (Localization.language == "Russian")
			{
				this.Text_Open.text = "Изучить";
			}
			else
			{
				this.Text_Open.text = "Explore";
			}
		}
		// For Number 12 only, the 1000 upgrade label turns green when at least 1000 crystals are
		// held and red otherwise.
		if (this.Number == 12)
		{
			if (Game_Statistic.NewCrystal_Value >= 1000.0)
			{
				this.Text_Upgrade_1000.color = Color.green;
			}
			else
			{
				this.Text_Upgrade_1000.color = Color.red;
			}
		}
		// These two lines record this panel as the open one and set HideMoney in shared
		// Game_Statistic state.
		Game_Statistic.OpenPanel = this.TalantPanel;
		Game_Statistic.HideMoney = true;
		foreach (GameObject money in GameObject.FindGameObjectsWithTag("Money"))
		{
			money.renderer.sortingOrder = 0;
		}
		// The panel moves to its parent's origin, and its ControlPanel.Father points back at this
		// slot's GameObject.
		this.TalantPanel.transform.localPosition = Vector3.zero;
		this.TalantPanel.GetComponent<ControlPanel>().Father = base.gameObject;
		// The icon atlas switches at Number 18. The sprite name is copied from the slot's own
		// sprite, so that name must exist in the chosen atlas.
		if (this.Number < 18)
		{
			this.Talant_Icon.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
		}
		else
		{
			this.Talant_Icon.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_2;
		}
		this.Talant_Icon.spriteName = this.Talant_Sprite.spriteName;
		// Name and description come from ObscuredString fields and are converted to string on
		// assignment.
		if (Localization.language == "Russian")
		{
			this.Text_Name.text = this.talant_name_rus;
			this.Talant_Panel_Info.text = this.talant_info_rus;
		}
		else
		{
			this.Text_Name.text = this.talant_name_eng;
			this.Talant_Panel_Info.text = this.talant_info_eng;
		}
		// The mass buy button is shown only for a learned Number 12. Otherwise it is hidden, but
		// only if an earlier opening left it active.
		if (this.Number == 12 && this.Level > 0)
		{
			NGUITools.SetActive(this.Button_Buy_Mass, true);
			return;
		}
		if (this.Button_Buy_Mass.activeSelf)
		{
			NGUITools.SetActive(this.Button_Buy_Mass, false);
		}
	}

	/// <summary>
	/// Sets TotalCost and the current and next bonus text from Number and Level. Cost formulas at
	/// level 3: level + 1 gives 4, level * 5 gives 15, level * 10 gives 30, (level + 1) * 10 gives
	/// 40. The multiplied forms give 0 at level 0.
	/// </summary>
	public void CheckCost()
	{
		// The obscured Level is read once into a plain int for the cost formulas.
		int level = this.Level;
		// Numbers 1 to 3 are handled here and 4 to 26 in the nested switch under default. Any
		// other Number leaves TotalCost and both bonus texts unchanged, but the code after the
		// switch still runs.
		switch (this.Number)
		{
		case 1:
			this.TotalCost = level + 1;
			// Multiplier bonuses show their excess over 1 as a percent. A stored 1.35 shows +35%,
			// and the next level adds 0.05 to show +40%.
			this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_1_number - 1f) * 100f)) + "%";
			this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_1_number + 0.05f - 1f) * 100f)) + "%";
			break;
		case 2:
			this.TotalCost = level + 1;
			this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_2_number - 1f) * 100f)) + "%";
			this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_2_number + 0.2f - 1f) * 100f)) + "%";
			break;
		case 3:
			this.TotalCost = level * 5;
			this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_3_number - 1f) * 100f)) + "%";
			// The step for Talant_3 shrinks as the multiplier grows: +0.05 below 2.0, +0.04 below
			// 2.8, and +0.03 from there. A stored 2.5 therefore previews +154%.
			if ((double)Game_Statistic.Talant_3_number < 2.0)
			{
				this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_3_number + 0.05f - 1f) * 100f)) + "%";
			}
			else if ((double)Game_Statistic.Talant_3_number < 2.8)
			{
				this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_3_number + 0.04f - 1f) * 100f)) + "%";
			}
			else
			{
				this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_3_number + 0.03f - 1f) * 100f)) + "%";
			}
			break;
		default:
			switch (this.Number)
			{
			case 4:
				this.TotalCost = level + 1;
				this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_4_number - 1f) * 100f)) + "%";
				this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_4_number + 0.2f - 1f) * 100f)) + "%";
				break;
			case 5:
				this.TotalCost = level + 1;
				this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_5_number - 1f) * 100f)) + "%";
				this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_5_number + 0.5f - 1f) * 100f)) + "%";
				break;
			case 6:
				this.TotalCost = level + 1;
				// Number 6 prints the raw float with no rounding or grouping, so 1.25 appears as
				// +1.25%.
				this.Text_CurrentLevelPercent.text = "+" + Game_Statistic.Talant_6_number + "%";
				this.Text_NextLevelPercent.text = "+" + (Game_Statistic.Talant_6_number + 0.25f) + "%";
				break;
			case 7:
				this.TotalCost = level * 5;
				if (Localization.language == "Russian")
				{
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_7_number) + " секунд.";
					this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_7_number + 5f) + " секунд.";
				}
				else
				{
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_7_number) + " seconds.";
					this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_7_number + 5f) + " seconds.";
				}
				break;
			case 8:
				this.TotalCost = level + 1;
				this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_8_number) + "%";
				this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_8_number + 2f) + "%";
				break;
			case 9:
				this.TotalCost = level + 1;
				// Numbers 9, 15 and 18 subtract for the next level and add no leading plus, so the
				// minus sign comes from the number itself. A stored 0.9 shows -10%, and the next
				// level, 0.88, shows -12%.
				this.Text_CurrentLevelPercent.text = System.Math.Round((double)((Game_Statistic.Talant_9_number - 1f) * 100f)) + "%";
				this.Text_NextLevelPercent.text = System.Math.Round((double)((Game_Statistic.Talant_9_number - 0.02f - 1f) * 100f)) + "%";
				break;
			case 10:
				this.TotalCost = level + 1;
				// The format {0:0.#} keeps at most one decimal, so 1.4 shows 1.4 and 2.0 shows 2.
				this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:0.#}", (float)Game_Statistic.Talant_10_number) + "%";
				this.Text_NextLevelPercent.text = "+" + string.Format("{0:0.#}", Game_Statistic.Talant_10_number + 0.2f) + "%";
				break;
			case 11:
				this.TotalCost = level + 1;
				this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_11_number - 1f) * 100f)) + "%";
				this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_11_number + 0.2f - 1f) * 100f)) + "%";
				break;
			case 12:
				// Number 12 costs a flat 1 at every level, unlike the level-scaled formulas used
				// elsewhere.
				this.TotalCost = 1;
				this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_12_number - 1f) * 100f)) + "%";
				this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_12_number + 0.1f - 1f) * 100f)) + "%";
				break;
			case 13:
				this.TotalCost = level * 5;
				if (Localization.language == "Russian")
				{
					// The current gold value is truncated to int. The next level shows five times
					// that value, or a fixed +512 when Level is 0.
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", (int)Game_Statistic.Talant_13_number) + " золота.";
					if (this.Level == 0)
					{
						this.Text_NextLevelPercent.text = "+512 золота.";
					}
					else
					{
						this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", (int)Game_Statistic.Talant_13_number * 5) + " золота.";
					}
				}
				else
				{
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", (int)Game_Statistic.Talant_13_number) + " gold.";
					if (this.Level == 0)
					{
						this.Text_NextLevelPercent.text = "+512 gold.";
					}
					else
					{
						this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", (int)Game_Statistic.Talant_13_number * 5) + " gold.";
					}
				}
				break;
			case 14:
				this.TotalCost = (level + 1) * 10;
				if (Localization.language == "Russian")
				{
					// The displayed count is the stored value minus 10, and the next level shows
					// one fewer. A stored 25 shows 15, then 14.
					this.Text_CurrentLevelPercent.text = Game_Statistic.Talant_14_number - 10f + " монстров.";
					this.Text_NextLevelPercent.text = Game_Statistic.Talant_14_number - 1f - 10f + " монстров.";
				}
				else
				{
					this.Text_CurrentLevelPercent.text = Game_Statistic.Talant_14_number - 10f + " monsters.";
					this.Text_NextLevelPercent.text = Game_Statistic.Talant_14_number - 1f - 10f + " monsters.";
				}
				break;
			case 15:
				this.TotalCost = level + 1;
				this.Text_CurrentLevelPercent.text = System.Math.Round((double)((Game_Statistic.Talant_15_number - 1f) * 100f)) + "%";
				this.Text_NextLevelPercent.text = System.Math.Round((double)((Game_Statistic.Talant_15_number - 0.02f - 1f) * 100f)) + "%";
				break;
			case 16:
				this.TotalCost = level + 1;
				this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_16_number - 1f) * 100f)) + "%";
				this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_16_number + 0.15f - 1f) * 100f)) + "%";
				break;
			case 17:
				this.TotalCost = level * 5;
				this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_17_number) + "%";
				this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_17_number + 1f) + "%";
				break;
			case 18:
				this.TotalCost = level + 1;
				this.Text_CurrentLevelPercent.text = System.Math.Round((double)((Game_Statistic.Talant_18_number - 1f) * 100f)) + "%";
				this.Text_NextLevelPercent.text = System.Math.Round((double)((Game_Statistic.Talant_18_number - 0.05f - 1f) * 100f)) + "%";
				break;
			case 19:
				this.TotalCost = level + 1;
				if (Localization.language == "Russian")
				{
					// Numbers 19 to 24 share one pattern: a cost of level + 1, a value in seconds,
					// and +2 per level.
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_19_number) + " секунд.";
					this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_19_number + 2f) + " секунд.";
				}
				else
				{
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_19_number) + " seconds.";
					this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_19_number + 2f) + " seconds.";
				}
				break;
			case 20:
				this.TotalCost = level + 1;
				if (Localization.language == "Russian")
				{
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_20_number) + " секунд.";
					this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_20_number + 2f) + " секунд.";
				}
				else
				{
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_20_number) + " seconds.";
					this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_20_number + 2f) + " seconds.";
				}
				break;
			case 21:
				this.TotalCost = level + 1;
				if (Localization.language == "Russian")
				{
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_21_number) + " секунд.";
					this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_21_number + 2f) + " секунд.";
				}
				else
				{
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_21_number) + " seconds.";
					this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_21_number + 2f) + " seconds.";
				}
				break;
			case 22:
				this.TotalCost = level + 1;
				if (Localization.language == "Russian")
				{
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_22_number) + " секунд.";
					this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_22_number + 2f) + " секунд.";
				}
				else
				{
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_22_number) + " seconds.";
					this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_22_number + 2f) + " seconds.";
				}
				break;
			case 23:
				this.TotalCost = level + 1;
				if (Localization.language == "Russian")
				{
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_23_number) + " секунд.";
					this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_23_number + 2f) + " секунд.";
				}
				else
				{
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_23_number) + " seconds.";
					this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_23_number + 2f) + " seconds.";
				}
				break;
			case 24:
				this.TotalCost = level + 1;
				if (Localization.language == "Russian")
				{
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_24_number) + " секунд.";
					this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_24_number + 2f) + " секунд.";
				}
				else
				{
					this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_24_number) + " seconds.";
					this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", Game_Statistic.Talant_24_number + 2f) + " seconds.";
				}
				break;
			case 25:
				this.TotalCost = level + 1;
				this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_25_number - 1f) * 100f)) + "%";
				this.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", System.Math.Round((Game_Statistic.Talant_25_number + 0.3f - 1f) * 100f)) + "%";
				break;
			case 26:
				this.TotalCost = level * 10;
				// Number 26 stores a fraction. A stored 0.0025 shows +0.25%, and the next level
				// adds 0.0001 to show +0.26%. The format {0:#0.##} drops trailing zeros.
				this.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#0.##}", Game_Statistic.Talant_26_number * 100f) + "%";
				this.Text_NextLevelPercent.text = "+" + string.Format("{0:#0.##}", (Game_Statistic.Talant_26_number + 0.0001f) * 100f) + "%";
				break;
			}
			break;
		}
		// The cost label is written after the switch for every Number, and OpenPanel may overwrite
		// it for an unlearned talent.
		this.Talant_Panel_Cost.text = string.Empty + string.Format("{0:#,###0}", this.TotalCost);
		// An uncapped talent always keeps its buy button and the generic next-level caption.
		if (this.MaximumLevel == 0)
		{
			NGUITools.SetActive(this.ButtonBuy, true);
			if (Localization.language == "Russian")
			{
				this.Text_NextLevel.text = "Следующий уровень:";
				return;
			}
			this.Text_NextLevel.text = "Next level:";
			return;
		}
		else
		{
			// At the cap, the buy button hides and the next-level bonus text is replaced with
			// Maximum, overriding the value the switch wrote.
			if (this.Level == this.MaximumLevel)
			{
				NGUITools.SetActive(this.ButtonBuy, false);
				if (Localization.language == "Russian")
				{
					this.Text_Level.text = "Макс.";
					this.Text_NextLevel.text = "Следующий уровень:";
					this.Text_NextLevelPercent.text = "Максимум.";
					return;
				}
				this.Text_Level.text = "Max.";
				this.Text_NextLevel.text = "Next level:";
				this.Text_NextLevelPercent.text = "Maximum.";
				return;
			}
			else
			{
				NGUITools.SetActive(this.ButtonBuy, true);
				if (Localization.language == "Russian")
				{
					this.Text_NextLevel.text = "Следующий уровень:";
					return;
				}
				this.Text_NextLevel.text = "Next level:";
				return;
			}
		}
	}
}
