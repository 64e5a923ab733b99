// Jobs 1 to 8 (start-up, saving, taps, kills, locations, units, blessings, panels) and the rules they rest on.
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test gets a new instance and so a new Save folder. Tests run one at a time because the
/// assembly turns off parallel runs, and they share static state such as Game_Statistic.
/// </summary>
public class PlayTests : Play
{
	// The value of a key in the prefs file on disk, or null.
	string Saved(string key)
	{
		// Each line of prefs.txt holds tab-separated fields: the key first and the value third. A
		// missing file or key gives null, which the tests read as "not written to disk yet".
		string f = Path.Combine(Save, "prefs.txt");
		return File.Exists(f) ? File.ReadAllLines(f).Where(l => l.StartsWith(key + "\t")).Select(l => l.Split('\t')[2]).FirstOrDefault() : null;
	}

	[Fact]
	public void StartUpKeepsTheFirstLanguageAndPicksTheSceneByAspect()
	{
		// The first start picks Russian and scene 1. StartOverlay is still present at 0.1 s and
		// gone by 0.3 s.
		string first = Start("Russian");
		Assert.Contains("scene 1", first);
		Assert.Contains("LevelLocation: 1 ур.", first);
		Run("wait 0.1");
		Assert.NotNull(GameObject.Find("StartOverlay"));
		Run("wait 0.2");
		Assert.Null(GameObject.Find("StartOverlay"));
		// Host.Start is called directly so a 1024x768 size can be passed. That size gives scene 2,
		// while the Russian label shows that the English argument lost to the language saved on
		// the first run.
		string again = Host.Start(Save, "English", 1024, 768) + Run("press Loader Go");
		Assert.Contains("scene 2", again);
		Assert.Contains("LevelLocation: 1 ур.", again);
	}

	[Fact]
	public void GameSavesEveryThreeSecondsOnPauseAndOnExitAndGivesTenCrystalsOnce()
	{
		Assert.Contains("Text_Crystal: 10", Start());
		// Ten taps kill the first monster, and after 1.3 s the gold is counted but not yet on
		// disk. After 1.5 s more, 2.8 s in all, the periodic save has written it.
		Run("tap 10", "wait 1.3");
		Assert.Equal(1, (double)Game_Statistic.Gold);
		Assert.Null(Saved("Gold"));
		Run("wait 1.5");
		Assert.Equal("1", Saved("Gold"));
		// Setting Gold directly proves that pause and exit each write at once, without waiting for
		// the timer.
		Game_Statistic.Gold = 50;
		Run("pause");
		Assert.Equal("50", Saved("Gold"));
		Game_Statistic.Gold = 70;
		Run("press MainCamera Exit");
		Assert.True(Engine.QuitRequested);
		Assert.Equal("70", Saved("Gold"));
		// The restart reads 70 back. Crystals still at 10 afterwards show the ten-crystal gift was
		// not granted a second time.
		Assert.Contains("Text_Gold: 70", Start());
		Run("wait 0.1");
		Assert.Equal(10, (double)Game_Statistic.NewCrystal_Value);
	}

	[Fact]
	public void TapsHitTheMonsterForTheClickDamage()
	{
		Start();
		// Three taps leave 7 of the 10 HP, so each tap does 1 damage here.
		Assert.Contains("Text_EnemyHp: 7 HP", Run("tap 3"));
		Assert.Equal(3, (int)Game_Statistic.Clicks);
	}

	[Fact]
	public void DamagePerSecondKillsTheMonsterDropsGoldAndEveryThousandthKillGivesATicket()
	{
		// Unit 2 at level 2 supplies damage per second to kill without taps. TotalKills at 999
		// makes this kill the 1000th, so it is saved at once and grants one Lottery_Bilet.
		StartWith("Level_Unit_2", 2, "TotalKills", 999);
		Assert.Contains("Text_EnemyHp: Dead", Run("wait 1.1"));
		Assert.Equal(1, (int)Game_Statistic.MonsterKills);
		Assert.Equal("1000", Saved("TotalKills"));
		Assert.Equal(1, ObscuredPrefs.GetInt("Lottery_Bilet"));
		// The extra 1.3 s lets the dropped gold be collected and the next monster spawn. NeedKill
		// 1 / 10 counts the kill toward the location quota.
		string loot = Run("wait 1.3");
		Assert.Contains("TextMoney_0: 1", loot);
		Assert.Contains("Text_Gold: 1", loot);
		Assert.Equal("3 HP", Show("Text_EnemyHp"));
		Assert.Equal("1 / 10", Show("NeedKill"));
	}

	[Fact]
	public void KillQuotaOpensTheNextLocationByHandOrByFarmMode()
	{
		// The switch turns farm mode off, which the false result of GetBool with a true default
		// confirms. The tenth kill then fills the quota but leaves the location unchanged until
		// Location_3 is pressed.
		StartWith("CurrentMonsterKill", 9);
		Run("press MainCamera FarmSwitch");
		Assert.False(ObscuredPrefs.GetBool("FarmMode", true));
		Assert.Contains("NeedKill: 10 / 10", Run("tap 10"));
		Assert.Equal(1, (int)Game_Statistic.CurrentLocation);
		string moved = Run("press Location_3 ChangeLocation");
		Assert.Contains("LevelLocation: 2 lvl.", moved);
		Assert.Contains("NeedKill: 0 / 10", moved);
		Assert.Equal(1, (int)Game_Statistic.LocationComplete);
		// With farm mode back on, filling the quota on location 2 moves to location 3 by itself
		// and raises MaxLevel to 2.
		Run("press MainCamera FarmSwitch", "wait 1");
		Game_Statistic.CurrentMonsterKill = 9;
		Assert.Contains("LevelLocation: 3 lvl.", Run("tap 13"));
		Assert.Equal(2, ObscuredPrefs.GetInt("MaxLevel"));
		Assert.Contains("Location_2/Text_Level: 2", Run("press MainCamera ArrowLeft"));
	}

	[Fact]
	public void BuyingUnitLevelsForTheirPriceRaisesDamagePerSecondAndTheTwoThousandthEarnsACrystal()
	{
		StartWith("Level_Unit_1", 11, "BuyUnits", 1994);
		// Gold equal to the current cost leaves exactly 0 after the purchase, and the next level
		// costs 23.
		Game_Statistic.Gold = (double)Game_Statistic.GS.Unit_1.Cost;
		Assert.Contains("Unit_1/Text_Cost: 23", Run("wait 1.1", "press Unit_1 Buy"));
		Assert.Equal(0, (double)Game_Statistic.Gold);
		Game_Statistic.Gold = 10000;
		Assert.Contains("refused: Unit_3", Run("press Unit_3 Buy"));
		// The first Unit_3 press is refused. After the wait, x_10 buys ten levels at once.
		string bought = Run("wait 1.1", "press x_10 Select", "press Unit_3 Buy");
		Assert.Contains("Unit_3/TextUnit_Dps: Dps: 250", bought);
		Assert.Contains("Text_Dps: Dps: 250", bought);
		Assert.Contains("Unit_3/Text_Cost: 708", bought);
		// 1994 + 1 + 10 = 2005 units bought. Crossing 2000 earns the restart crystal.
		Assert.Equal("2,005", Show("Stat_BuyUnits"));
		Assert.Contains("Restart_text_crystal: 1 crystals", bought);
		// Ten levels starting at 360 and rising 7% each cost the geometric sum 360·(1.07¹⁰−1)/0.07
		// ≈ 4973.9, leaving about 5026.1 of the 10000.
		Assert.Equal(10000 - 360 * (System.Math.Pow(1.07, 10) - 1) / 0.07, (double)Game_Statistic.Gold, 6);
		Assert.True(ObscuredPrefs.GetBool("CanRestart"));
	}

	[Fact]
	public void FreeBlessRaisesAUnitAndTwoCrystalsTakeItBack()
	{
		// hide_3 false makes Unit_3 visible, and Free_Bless 1 lets the bless be bought without
		// crystals.
		StartWith("Free_Bless", 1, "Talant_8_number", 5f, "hide_3", false, "Level_Unit_3", 1);
		Run("wait 0.1");
		string blessed = Run("press Unit_3 BuyBless");
		Assert.Contains("Unit_3/Text_BlessLevel: Bless 1", blessed);
		Assert.Contains("Unit_3/Text_BlessPercent: +15%", blessed);
		// The +15% takes Unit_3 from 25 to 28.75 damage per second, shown rounded as 29.
		Assert.Contains("Unit_3/TextUnit_Dps: Dps: 29", blessed);
		Assert.Contains("RootUnusedBless: 0", blessed);
		string back = Run("press BlessIcon_3 OpenPanel", "press MainCamera BackBless");
		// Taking the bless back drops crystals from 10 to 8. It also restores 25 damage per second
		// and returns the bless to the free pool.
		Assert.Contains("Text_Crystal: 8", back);
		Assert.Contains("Text_Dps: Dps: 25", back);
		Assert.Contains("RootUnusedBless: 1", back);
		Assert.Equal(0, ObscuredPrefs.GetInt("BlessLevel_3"));
		Assert.Equal(1, ObscuredPrefs.GetInt("Free_Bless"));
	}

	[Fact]
	public void PanelsOpenWithTheirContentsAndEscapeClosesThemThenOffersTheExit()
	{
		Start();
		string shop = Run("press Open_Panel_BuyCrystal OpenPanel");
		Assert.Contains("Text_Cost_1: $0.99", shop);
		Assert.Contains("Text_Crystal_Buy_5: 6,000", shop);
		// Taps while a panel is open do not count as clicks.
		Run("tap 2");
		Assert.Equal(0, (int)Game_Statistic.Clicks);
		Run("key escape");
		Assert.Null(Game_Statistic.OpenPanel);
		// Escape with no panel open brings up Panel_Exit instead of closing anything.
		Run("key escape");
		Assert.Equal("Panel_Exit", Game_Statistic.OpenPanel.name);
		Run("press Panel_Exit ClosePanel");
		Assert.Contains("Text_CrystalSoul: get 0 crystals of souls.", Run("press Open_Panel_Info_Restart OpenPanel"));
		Assert.NotNull(GameObject.Find("Cannot_Restart_Text"));
		Assert.Contains("Text_id: id: " + Flurry.id_flurry, Run("press Panel_Info_Restart ClosePanel", "press Open_Panel_Info_About OpenPanel"));
		Run("press Panel_Info_About ClosePanel", "tap 2", "press Tab_3 PressTab");
		// The statistics tab shows the two taps made after the panels closed. Opening Tab_3 closes
		// Tab_1.
		Assert.Contains("Stat_Clicks: 2", Run("wait 0.1"));
		Assert.False(GameObject.Find("Tab_1").GetComponent<Tab>().tabIsOpen);
	}

	[Fact]
	public void OnlyTwelveTapsASecondCountOrTwentyFourWithTheMultipack()
	{
		StartWith("CurrentLocation", 12);
		// Twenty-six taps sent at once: only twelve count without the multipack and twenty-four
		// with it. The second StartWith restarts on the same save folder.
		Run("tap 26");
		Assert.Equal(12, (int)Game_Statistic.Clicks);
		StartWith("CurrentLocation", 12, "MultiPack", true);
		Run("tap 26");
		Assert.Equal(24, (int)Game_Statistic.Clicks);
	}

	[Fact]
	public void CriticalTapsDoTenTimesTheClickDamage()
	{
		StartWith("CurrentLocation", 12);
		Assert.Contains("Text_EnemyHp: 46 HP", Run("tap"));
		Game_Statistic.Skill_3_Effect = 100;
		// A tap with Skill_3_Effect at 100 takes 10 HP, from 46 to 36.
		Assert.Contains("Text_EnemyHp: 36 HP", Run("tap"));
	}

	[Fact]
	public void TalentSixPaysTenTimesTheGoldAndTalentTenBringsTreasureChests()
	{
		StartWith("Talant_6_number", 100f, "Talant_10_number", 100f);
		// The first kill pays 10 gold and a chest follows it. Killing the chest lifts gold to 105.
		Assert.Contains("Text_EnemyName: Treasure chest", Run("tap 10", "wait 1.3"));
		Assert.Equal(10, (double)Game_Statistic.Gold);
		Run("tap 10", "wait 1.3");
		Assert.Equal(105, (double)Game_Statistic.Gold);
		Assert.Equal(1, (int)Game_Statistic.TreasureChestKills);
	}

	[Fact]
	public void BossTimeoutPushesBackInFarmModeElseTheBossHeals()
	{
		StartWith("CurrentLocation", 5, "LocationComplete", 4);
		// Location 5 with four locations complete holds a boss. After 30 s without a kill, farm
		// mode sends the game back to location 4 and switches itself off.
		Assert.Contains("LevelLocation: 4 lvl.", Run("wait 30.1"));
		Assert.False(ObscuredPrefs.GetBool("FarmMode", true));
		Run("press Location_3 ChangeLocation", "wait 1");
		Assert.Contains("Text_EnemyHp: 175 HP", Run("tap 5"));
		string healed = Run("wait 30");
		// With farm mode off, the timeout heals the boss from 175 back to 180 and keeps the
		// location. The timer keeps running instead of stopping.
		Assert.Contains("Text_EnemyHp: 180 HP", healed);
		Assert.Equal(5, (int)Game_Statistic.CurrentLocation);
		Assert.Equal("28.9 sec", Show("TimerBoss"));
	}

	[Fact]
	public void TalentFourteenBelowTheKillCountCompletesTheLocationWithoutFarmAdvance()
	{
		StartWith("CurrentMonsterKill", 9);
		// 100 crystals pay for two talent purchases. Each purchase lowers the kill quota by one,
		// from 10 to 9 and then 8.
		Game_Statistic.NewCrystal_Value = 100;
		Assert.Contains("NeedKill: 9 / 9", Run("press Talant_14 OpenPanel", "press ButtonBuy BuyTalant"));
		Assert.Contains("NeedKill: 9 / 8", Run("press ButtonBuy BuyTalant"));
		Assert.True(Game_Statistic.ReadyToNextLoc);
		Run("press TalantPanel ClosePanel", "tap 10", "wait 1");
		// With 9 kills already over a quota of 8, a new kill leaves both the location and the kill
		// counter unchanged. The move happens only by hand, and it resets the counter to 0.
		Assert.Equal(1, (int)Game_Statistic.MonsterKills);
		Assert.Equal(1, (int)Game_Statistic.CurrentLocation);
		Assert.Equal(9, (int)Game_Statistic.CurrentMonsterKill);
		Assert.Contains("NeedKill: 0 / 8", Run("press Location_3 ChangeLocation"));
		Assert.Equal(1, (int)Game_Statistic.LocationComplete);
	}

	[Fact]
	public void TakingABlessBackNeedsTwoCrystals()
	{
		StartWith("BlessLevel_3", 1, "hide_3", false);
		Run("wait 0.1", "press BlessIcon_3 OpenPanel");
		Game_Statistic.NewCrystal_Value = 1;
		// One crystal is too few: the crystal label is not redrawn and the bless level stays 1.
		Assert.DoesNotContain("Text_Crystal", Run("press MainCamera BackBless"));
		Assert.Equal(1, (int)Game_Statistic.UnitForResetBless.GetComponent<Units>().BlessLevel);
		Game_Statistic.NewCrystal_Value = 2;
		Assert.Contains("Text_Crystal: 0", Run("press MainCamera BackBless"));
		Assert.Equal(1, (int)Game_Statistic.Free_Bless);
	}
}
