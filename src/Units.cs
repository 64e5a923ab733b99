using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// A unit's card. Unit 1 is the hero whose level drives click damage; the others give damage per
/// second. Cost is set in the inspector as the price of the first level and grows 7 % a level.
/// </summary>
public class Units : MonoBehaviour
{
	public ObscuredInt Number;
	public ObscuredInt Level;
	public ObscuredDouble Dps;
	public ObscuredDouble TotalUnitDps;
	public ObscuredDouble Cost;
	public ObscuredInt BlessLevel;
	public bool haveSkill;
	public ObscuredDouble PercentLevelUpgradeDPS = 1;
	public ObscuredInt LevelUpgradeDPS;
	public ObscuredFloat Higher_level;
	public ObscuredDouble UpgradeDps = 1;
	public ObscuredBool NeedCheckHide = true;
	public ObscuredBool hide = true;
	public Collider Bles_Coll;
	public UISprite BlessIcon;
	public UISprite Background;
	public UILabel NameUnit;
	public UILabel Text_Cost;
	public UILabel TextUnit_Dps;
	public UILabel Text_BlessLevel;
	public UILabel Text_BlessPercent;
	ObscuredDouble BaseCost;
	// Each bless level adds this percent plus talent 8.
	const float BlessPercentBase = 10f;

	void Awake()
	{
		BaseCost = Cost;
		StartData();
	}

	// Talents and the enchant level are loaded by Game_Statistic's Awake, which runs after this one.
	void Start()
	{
		if (BlessLevel > 0)
			ChangeBlessView();
		else
			CheckDamage();
	}

	public void StartData()
	{
		Level = ObscuredPrefs.GetInt("Level_Unit_" + Number, 0);
		Higher_level = ObscuredPrefs.GetFloat("Higher_level_" + Number, 0);
		UpgradeDps = ObscuredPrefs.GetDouble("UpgradeDps_" + Number, 1);
		NeedCheckHide = ObscuredPrefs.GetBool("NeedCheckHide_" + Number, true);
		hide = ObscuredPrefs.GetBool("hide_" + Number, true);
		BlessLevel = ObscuredPrefs.GetInt("BlessLevel_" + Number, 0);
		Cost = BaseCost * Math.Pow(1.07, Level);
		// A hidden unit cannot be bought.
		collider.enabled = !hide;
	}

	public double GetMyDPS(bool skill)
	{
		double enchant = Game_Statistic.GS.et.Table_Bonus_Dps[Enchante_Table.Enchant_Level_Weapon];
		return Dps * Level * UpgradeDps * PercentLevelUpgradeDPS * (1 + BlessLevel * (BlessPercentBase + Game_Statistic.Talant_8_number) / 100)
			* (skill ? (int)Game_Statistic.Skill_2_Effect : 1) * Game_Statistic.Skill_6_Effect * Game_Statistic.Talant_12_number
			* Game_Statistic.UpgradeDPSForAll * Game_Statistic.AchBonusDps * (1 + enchant / 100) * Game_Statistic.AllDouble;
	}

	public void CheckDamage()
	{
		Text_Cost.text = DoubleToText.CheckNumber(Cost * Game_Statistic.Talant_15_number);
		// Unit 1's label shows click damage and is written by Game_Statistic.DpsCheck.
		if (Number == 1)
			return;
		TotalUnitDps = GetMyDPS(true);
		if (Localization.language == "Russian")
			TextUnit_Dps.text = "Дпс: " + DoubleToText.CheckNumber(TotalUnitDps);
		else
			TextUnit_Dps.text = "Dps: " + DoubleToText.CheckNumber(TotalUnitDps);
	}

	public void ChangeBlessView()
	{
		Bles_Coll.enabled = true;
		BlessIcon.enabled = true;
		Background.color = Game_Statistic.BlessColorUnit;
		if (Localization.language == "Russian")
			Text_BlessLevel.text = "Благословение " + BlessLevel;
		else
			Text_BlessLevel.text = "Bless " + BlessLevel;
		Text_BlessPercent.text = "+" + BlessLevel * (BlessPercentBase + Game_Statistic.Talant_8_number) + "%";
		CheckDamage();
		Game_Statistic.GS.DpsCheck(gameObject);
	}

	public void CheckHide()
	{
		if (NeedCheckHide && Game_Statistic.Gold >= Cost * Game_Statistic.Talant_15_number)
		{
			hide = false;
			NeedCheckHide = false;
			ObscuredPrefs.SetBool("hide_" + Number, false);
			ObscuredPrefs.SetBool("NeedCheckHide_" + Number, false);
			collider.enabled = true;
		}
	}

	/// <summary>
	/// Buys X_SelectBuy.LevelAdd levels if the gold covers all of them. Every 2000 levels bought in a
	/// run earn one crystal for the restart.
	/// </summary>
	public void Buy()
	{
		int add = X_SelectBuy.LevelAdd;
		double price = 0;
		for (int i = 0; i < add; i++)
			price += Cost * Math.Pow(1.07, i) * Game_Statistic.Talant_15_number;
		if (Game_Statistic.Gold < price)
			return;
		Game_Statistic GS = Game_Statistic.GS;
		Game_Statistic.Gold -= price;
		GS.CC.Text_Gold.text = DoubleToText.CheckNumber(Game_Statistic.Gold);
		Level += add;
		ObscuredPrefs.SetInt("Level_Unit_" + Number, Level);
		Cost = BaseCost * Math.Pow(1.07, Level);
		Game_Statistic.BuyUnits += add;
		Game_Statistic.MonsterBuy += add;
		ObscuredPrefs.SetInt("BuyUnits", Game_Statistic.BuyUnits);
		ObscuredPrefs.SetInt("MonsterBuy", Game_Statistic.MonsterBuy);
		GS.Stat_BuyUnits.text = string.Format("{0:#,###0}", (int)Game_Statistic.BuyUnits);
		GS.Stat_Monster_Buy.text = string.Format("{0:#,###0}", (int)Game_Statistic.MonsterBuy);
		Game_Statistic.CheckNeedBuyUnit_ForEarnedCrystal += add;
		if (Game_Statistic.CheckNeedBuyUnit_ForEarnedCrystal >= 2000)
		{
			Game_Statistic.CheckNeedBuyUnit_ForEarnedCrystal -= 2000;
			Game_Statistic.Earned_Crystal += 1;
			Game_Statistic.CanRestart = true;
			ObscuredPrefs.SetDouble("Earned_Crystal_New", Game_Statistic.Earned_Crystal);
			ObscuredPrefs.SetBool("CanRestart", true);
			double a = Game_Statistic.Earned_Crystal;
			if (Localization.language == "Russian")
				GS.Restart_text_crystal.text = "" + string.Format("{0:#,###0}", a) + " кристаллов";
			else
				GS.Restart_text_crystal.text = "" + string.Format("{0:#,###0}", a) + " crystals";
		}
		CheckDamage();
		GS.DpsCheck(gameObject);
		if (Settings.Switch_Purchase)
			GS.CC.EffectBuy();
	}

	/// <summary>
	/// Spends one free bless on this unit (unit 1 takes none).
	/// </summary>
	public void BuyBless()
	{
		if (Game_Statistic.Free_Bless <= 0 || Number == 1)
			return;
		Game_Statistic GS = Game_Statistic.GS;
		BlessLevel += 1;
		ObscuredPrefs.SetInt("BlessLevel_" + Number, BlessLevel);
		Game_Statistic.Free_Bless -= 1;
		ObscuredPrefs.SetInt("Free_Bless", Game_Statistic.Free_Bless);
		int free_b = Game_Statistic.Free_Bless;
		GS.UnusedBless.text = "" + string.Format("{0:#,###0}", free_b);
		GS.RootUnusedBless.text = "" + string.Format("{0:#,###0}", free_b);
		if (free_b == 0)
			GS.Text_Buy_Bless.color = Color.red;
		ChangeBlessView();
	}
}
