/*
 * Tests for the upgrade systems (skills, talents, restart, weapon enchanting and paid purchases),
 * each driven through the Play base class. Every test seeds saved values with name and value pairs
 * in StartWith. It then sends press, hold and wait commands through Run and searches the text Run
 * returns for screen labels, refusals or a loaded scene. Show reads a single label, and
 * ObscuredPrefs and the static game fields are checked directly to prove that a change was both
 * saved and applied.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class UpgradeTests : Play
{
	[Fact]
	public void SkillSevenTriplesClickDamageForItsDurationAndSkillNineCutsItsCooldown()
	{
		// Tab_2 is pressed first so that the skill buttons receive the later presses.
		StartWith("Enchant_Level_Weapon", 5, "Enchant_Level_Weapon_Copy", 5, "Talant_18_number", 0.5f);
		Run("press Tab_2 PressTab");
		Assert.Contains("Text_Damage_Click: Click damage: 5", Run("press Skill_7 UseSkill_7"));
		Assert.Contains("refused: Skill_7", Run("press Skill_7 UseSkill_7"));
		// The skill has worn off by 30.1 s, so click damage is back to its base. The cooldown is
		// 3600 less 10 % = 3240, times 0.5 = 1620 s (27:00); 1620 less 30.1 = 1589.9 s is shown as
		// 26:29.
		string o = Run("wait 30.1");
		Assert.Contains("Text_Damage_Click: Click damage: 2", o);
		// 3600 s less 10 % (enchant 5) times 0.5 (talent 18), 30 s of it gone
		Assert.Contains("Skill_7/TextTime: 26:29", o);
		// One short wait after skill 9 is enough for skill 7's long reload to show Ready.
		Assert.Contains("Skill_7/TextTime: Ready", Run("press Skill_9 UseSkill_9", "wait 0.1"));
		Assert.Contains("Click damage: 5", Run("press Skill_7 UseSkill_7"));
	}

	[Fact]
	public void SkillEightBoostIsTakenByTheNextSkillWhichStartsItsReload()
	{
		StartWith();
		Run("press Tab_2 PressTab", "press Skill_4 UseSkill_4");
		// skill 4 ends while the boost is armed; the boost waits for the next skill
		Assert.DoesNotContain("Skill_8/TextTime", Run("press Skill_8 UseSkill_8", "wait 31"));
		// The boost raises skill 7's click damage to 6, and taking it starts skill 8's reload.
		Assert.Contains("Text_Damage_Click: Click damage: 6", Run("press Skill_7 UseSkill_7"));
		Assert.Contains("Skill_8/TextTime: 59:58", Run("wait 1"));
		Assert.Contains("refused: Skill_8", Run("press Skill_8 UseSkill_8"));
		// After 30 more seconds skill 7 ends and click damage falls to 1.
		Assert.Contains("Text_Damage_Click: Click damage: 1", Run("wait 30"));
	}

	[Fact]
	public void TalentTwelveIsUnlockedThenBoughtByAThousandAndByHolding()
	{
		StartWith();
		// Each talent 12 level costs one crystal here: 1 + 1000 levels leave 9 of 1010.
		Game_Statistic.NewCrystal_Value = 1010;
		Assert.Contains("Text_Open: Explore", Run("press Talant_12 OpenPanel"));
		string o = Run("press ButtonBuy BuyTalant", "press Button_Buy_Mass BuyTalants_1000");
		Assert.Contains("Talant_12/Text_Level: 1001", o);
		Assert.Equal("9", Show("Text_Crystal"));
		// Holding the buy button repeats purchases until the 9 remaining crystals are spent.
		Run("hold ButtonBuy 2");
		Assert.Equal("1010", Show("Talant_12/Text_Level"));
		Assert.Equal("0", Show("Text_Crystal"));
		// At 10 % per level, 1010 levels show +10,100%.
		Assert.Equal("+10,100%", Show("Text_CurrentLevelPercent"));
		Assert.Equal(1010, ObscuredPrefs.GetInt("Talant_Lvl_12"));
		Assert.Equal(1010, ObscuredPrefs.GetDouble("UsedCrystal_New"));
	}

	[Fact]
	public void TalentSlotPriceDoublesAndACappedTalentStopsAtItsMaximum()
	{
		StartWith("Talant_Lvl_18", 9);
		Game_Statistic.NewCrystal_Value = 13;
		// Opening two talent slots doubles the slot price each time, so the third slot is priced
		// at 4.
		Run("press Talant_1 OpenPanel", "press ButtonBuy BuyTalant", "press Talant_2 OpenPanel", "press ButtonBuy BuyTalant");
		Assert.Contains("Talant_Panel_Cost: 4", Run("press Talant_3 OpenPanel"));
		Assert.Equal(4, ObscuredPrefs.GetInt("Talant_Cost_Slot"));
		// Talent 18 starts at level 9, and one purchase takes it to its maximum.
		string o = Run("press Talant_18 OpenPanel", "press ButtonBuy BuyTalant");
		Assert.Contains("Talant_18/Text_Level: Max.", o);
		Assert.Contains("Text_NextLevelPercent: Maximum.", o);
		Assert.Equal("0", Show("Text_Crystal"));
		// At the maximum the buy button is hidden, so pressing it finds no active object.
		Assert.Contains("no active object: ButtonBuy", Run("press ButtonBuy BuyTalant"));
	}

	[Fact]
	public void TalentsThreeThirteenAndFourteenChangeTheirStep()
	{
		StartWith();
		Game_Statistic.NewCrystal_Value = 100;
		// Talent 3's stored multiplier is set directly before buying, so the first purchase shows
		// +107% as the next level and the second shows it as the current one.
		Game_Statistic.Talant_3_number = 1.98f;
		Run("press Talant_3 OpenPanel");
		Assert.Contains("Text_NextLevelPercent: +107%", Run("press ButtonBuy BuyTalant"));
		Assert.Contains("Text_CurrentLevelPercent: +107%", Run("press ButtonBuy BuyTalant"));
		Run("press Talant_13 OpenPanel");
		// Talent 13's gold bonus grows from 512 to 2,560 (five times) between its first two
		// levels.
		Assert.Contains("Text_CurrentLevelPercent: +512 gold.", Run("press ButtonBuy BuyTalant"));
		Assert.Contains("Text_CurrentLevelPercent: +2,560 gold.", Run("press ButtonBuy BuyTalant"));
		Run("press Talant_14 OpenPanel");
		// Talent 14 changes the kill target, and the new target of 9 is also saved.
		Assert.Contains("NeedKill: 0 / 9", Run("press ButtonBuy BuyTalant"));
		Assert.Equal(9f, ObscuredPrefs.GetFloat("Talant_14_number"));
	}

	[Fact]
	public void ResetTalantsRefundsThreeQuartersAndLocksUntilTheNextPurchase()
	{
		StartWith();
		// Reset is refused while no talent has been bought.
		Assert.Contains("refused: ResetTalantsButton", Run("press ResetTalantsButton Reset"));
		Run("press Talant_1 OpenPanel", "press ButtonBuy BuyTalant", "press ButtonBuy BuyTalant", "press ButtonBuy BuyTalant");
		Assert.Equal("4", Show("Text_Crystal"));
		// Resetting three levels of talent 1 raises crystals from 4 to 8. The level and the saved
		// and in-memory multipliers return to 0 and 1.
		Assert.Contains("Text_Crystal: 8", Run("press ResetTalantsButton Reset"));
		Assert.Equal(0, ObscuredPrefs.GetInt("Talant_Lvl_1"));
		Assert.Equal(1f, ObscuredPrefs.GetFloat("Talant_1_number"));
		Assert.Equal(1f, (float)Game_Statistic.Talant_1_number);
		// Reset is refused again until the next purchase.
		Assert.Contains("refused: ResetTalantsButton", Run("press ResetTalantsButton Reset"));
	}

	[Fact]
	public void RestartIsRefusedUntilACrystalIsEarnedThenPaysItAndResetsTheRun()
	{
		StartWith("BuyUnits", 1999, "Talant_Cost_Slot", 4);
		// With no crystal earned yet, Restart loads no scene.
		Assert.DoesNotContain("scene 3", Run("press MainCamera Restart"));
		Game_Statistic.Gold = 100;
		// One more unit bought on top of the seeded 1999 raises the restart reward to 1 crystal.
		Assert.Contains("Restart_text_crystal: 1 crystals", Run("wait 1.1", "press Unit_1 Buy"));
		string o = Run("press MainCamera Restart");
		// A restart loads scene 3 and credits crystals. It clears gold and unit levels, puts the
		// slot price back to 1 and turns CanRestart off.
		Assert.Contains("scene 3", o);
		Assert.Contains("Text_Crystal: 11", o);
		Assert.Equal(1, ObscuredPrefs.GetInt("TotalRestart"));
		Assert.Equal(0, (double)Game_Statistic.Gold);
		Assert.Equal(0, ObscuredPrefs.GetInt("Level_Unit_1"));
		Assert.Equal(1, (int)Game_Statistic.Talant_Cost_Slot);
		Assert.False(ObscuredPrefs.GetBool("CanRestart"));
	}

	[Fact]
	public void NormalEnchantBelowLevelThreeAlwaysSucceedsAndTicketCountersStayInStep()
	{
		StartWith("Lottery_Bilet", 2, "Copy_Lottery_Bilet", 2);
		Run("press Open_Panel_Info_Enchant OpenPanel");
		// Below level 3 a normal enchant always succeeds. It costs one ticket and raises click
		// damage to 2.
		string o = Run("press EnchantTable Enchant_Normal", "wait 2");
		Assert.Contains("Text_Loterry_Bilet: 1", o);
		Assert.Contains("Text_Level_Enchant_Current: 1 lvl.", o);
		Assert.Contains("Text_Damage_Click: Click damage: 2", o);
		Assert.Equal(1, ObscuredPrefs.GetInt("Enchant_Level_Weapon_Copy"));
		Assert.Equal(1, ObscuredPrefs.GetInt("Copy_Lottery_Bilet"));
		// Writing the ticket count directly is undone within 0.1 s, which brings it back in step
		// with its saved copy.
		Enchante_Table.Lottery_Bilet = 50;
		Run("wait 0.1");
		Assert.Equal(1, (int)Enchante_Table.Lottery_Bilet);
	}

	[Fact]
	public void EnchantSuccessRaisesTheLevelAndFailureDropsItToZero()
	{
		StartWith("Enchant_Level_Weapon", 3, "Enchant_Level_Weapon_Copy", 3, "Lottery_Bilet", 5, "Copy_Lottery_Bilet", 5);
		Run("press Open_Panel_Info_Enchant OpenPanel");
		// seed 1: the roll after Best (80 in 101) wins, the next after Normal (66 in 101) loses
		string o = Run("press EnchantTable Enchant_Best", "wait 2");
		// Best costs two tickets, 5 down to 3.
		Assert.Contains("Text_Loterry_Bilet: 3", o);
		Assert.Contains("Text_Level_Enchant_Current: 4 lvl.", o);
		o = Run("press EnchantTable Enchant_Normal", "wait 2");
		Assert.Contains("Text_Level_Enchant_Current: 0 lvl.", o);
		// After a failed enchant the weapon is back at level 0, where a normal enchant is shown
		// with a 100% chance. Max_Enchant keeps the best level reached, 4.
		Assert.Contains("Text_Chance_Normal: Chance: 100%", o);
		Assert.Equal(0, ObscuredPrefs.GetInt("Enchant_Level_Weapon"));
		Assert.Equal(4, ObscuredPrefs.GetInt("Max_Enchant"));
	}

	[Fact]
	public void EnchantStopsAtLevelTwentyOneWhereTicketsExchangeForCrystals()
	{
		StartWith("Enchant_Level_Weapon", 20, "Enchant_Level_Weapon_Copy", 20, "Lottery_Bilet", 250, "Copy_Lottery_Bilet", 250);
		Run("press Open_Panel_Info_Enchant OpenPanel");
		// Enchant_100 costs 200 of the 250 tickets and reaches level 21, the top level.
		string o = Run("press EnchantTable Enchant_100", "wait 2");
		Assert.Contains("Text_Loterry_Bilet: 50", o);
		Assert.Contains("Text_Level_Enchant_Current: 21 lvl.", o);
		Assert.True(Enchante_Table.Et.Button_Exchange.activeSelf);
		Assert.False(Enchante_Table.Et.Button_Enchant_Normal.activeSelf);
		// At level 21 a normal enchant changes no tickets.
		Assert.DoesNotContain("Text_Loterry_Bilet", Run("press EnchantTable Enchant_Normal", "wait 2"));
		o = Run("press EnchantTable Exchange");
		// The exchange turns the remaining 50 tickets into crystals, leaving 60 crystals and 0
		// tickets.
		Assert.Contains("Text_Crystal: 60", o);
		Assert.Contains("Text_Loterry_Bilet: 0", o);
	}

	[Fact]
	public void PaidPurchasesCreditACrystalPackAndTheMultipack()
	{
		// CompletePurchases is static, so the finally block turns it off again for later tests.
		Unibiller.CompletePurchases = true;
		try
		{
			StartWith();
			// the shop switched off and on again still hears the biller
			Crystal.Cr.enabled = false;
			Crystal.Cr.enabled = true;
			Run("press Open_Panel_BuyCrystal OpenPanel");
			string o = Run("press Button_buy_1 Buy", "wait 0.2");
			Assert.Contains("billing: paid", o);
			Assert.Contains("Text_Crystal: 260", o);
			Run("press Open_Panel_Info_BuyMulti OpenPanel", "press MainCamera MakePurchaseMultiPack");
			// The multipack sets DefaultCheckClick to 24 and saves the MultiPack flag.
			Assert.Equal(24, (int)Game_Statistic.DefaultCheckClick);
			Assert.True(ObscuredPrefs.GetBool("MultiPack"));
		}
		finally { Unibiller.CompletePurchases = false; }
	}

	[Fact]
	public void PurchasesStayUnpaidByDefaultAndAPressOrAReplayedReceiptIsRefused()
	{
		Unibiller.CompletePurchases = true;
		try
		{
			StartWith();
			Run("press Open_Panel_Info_Enchant OpenPanel", "press EnchantTable ShowBuyPanel");
			// A paid coupon 1 purchase adds 20 tickets.
			Assert.Contains("Text_Loterry_Bilet: 20", Run("press Coupon_1 Buy", "wait 0.2", "press EnchantTable Button_Back"));
			// The paid item is kept so that its completion can be sent again later.
			PurchasableItem paid = Unibiller.AllPurchasableItems[21];
			Unibiller.CompletePurchases = false;
			Assert.Contains("billing: not paid", Run("press EnchantTable ShowBuyPanel", "press Coupon_2 Buy", "wait 0.2"));
			// A completion that is not backed by a purchase is refused.
			Assert.Contains("refused: MainCamera OnSuccess", Run("press MainCamera OnSuccess"));
			// the coupon 2 purchase is still selected: its completion replays coupon 1's receipt
			GameObject.Find("MainCamera").SendMessage("onPurchaseCompleted", paid);
			Run("wait 0.1");
			// The replayed receipt leaves the ticket count and its saved value at 20.
			Assert.Equal(20, (int)Enchante_Table.Lottery_Bilet);
			Assert.Equal(20, ObscuredPrefs.GetInt("Lottery_Bilet"));
		}
		finally { Unibiller.CompletePurchases = false; }
	}
}
