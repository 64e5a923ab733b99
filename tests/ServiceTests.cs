/*
 * Tests the service-facing and timed parts of the game, each from a new start on its own save
 * folder: achievements and leaderboards, cloud save, offline credit, gift files, settings,
 * language, outside links, the review prompt, music, support mail, video rewards and the
 * statistics tab. The local StartWith overload runs a callback after Host.Start and before the
 * game scene loads. That puts prefs, deleted keys or gift files in place before the scene reads
 * them, and it then also runs the scene's first second. GameServer.Offset shifts the time the game
 * sees. It is put back to 0 in finally blocks, so a failing assertion cannot leave the shift for
 * later tests.
 */
using System;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class ServiceTests : Play
{
	// Host.Start, then prefs written before the game scene loads, then the scene and its first second.
	string StartWith(Action prefs)
	{
		string o = Host.Start(Save);
		prefs();
		return o + Run("press Loader Go", "wait 1");
	}

	/// <summary>
	/// Returns the real clock as whole Unix seconds, in the form TimeOffline stamps are written
	/// with SetDouble.
	/// </summary>
	static double Now() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

	[Fact]
	public void AchievementUnlocksFromClicksGivesItsRewardAndIsReported()
	{
		Start();
		Run("press MainCamera ConnectGameCenter 0");
		// At 999 clicks, one tap reaches 1000 and unlocks Achievement_0 but not Achievement_1. The
		// two-second wait lets the reward and report take effect.
		Game_Statistic.Clicks = 999;
		string o = Run("tap", "wait 2");
		Assert.True(ObscuredPrefs.GetBool("Achievement_0"));
		Assert.False(ObscuredPrefs.GetBool("Achievement_1"));
		Assert.Equal(1.05, (double)Game_Statistic.AchBonusDps, 3);
		Assert.Contains("Text_Damage_Click: Click damage: 2", o);
		Assert.Contains("achievements: ACHIEVEMENT_ID_0 100%", Run("press MainCamera ShowAchievement"));
	}

	[Fact]
	public void GooglePlaySignsInThenShowsAchievementsAndLeaderboards()
	{
		Assert.DoesNotContain("sign-in", Start());
		// Nothing signs in at start. The first achievements request signs in and sets
		// ServicesConnect, so the later leaderboard request needs no new sign-in.
		string o = Run("press MainCamera ShowAchievement");
		Assert.Contains("sign-in: signed in", o);
		Assert.Contains("achievements: none", o);
		Assert.True(ObscuredPrefs.GetBool("ServicesConnect"));
		Enchante_Table.Max_Enchant = 7;
		o = Run("press MainCamera ShowLeader");
		Assert.DoesNotContain("sign-in", o);
		Assert.Contains("leaderboards: LEADERBOARD_ID_MAX_ENCHANT 7, LEADERBOARD_ID_MAX_LEVEL 0", o);
	}

	[Fact]
	public void CloudSaveKeepsTheStateAndCloudLoadRestoresIt()
	{
		Start();
		// The link press grants two free blesses before the save, so the slot holds 2. The second
		// link raises the count to 4, and the load puts it back to 2 and reloads a scene.
		Run("wait 1", "press MainCamera OpenURL_SpeedClicker");
		string o = Run("press MainCamera SaveCloud");
		Assert.Contains("cloud: saved slot 29 (120 bytes)", o);
		Assert.Contains("Text_SaveDone: Сохранено", o);
		Run("press MainCamera OpenURL_GalaxyWarClicker");
		Assert.Equal(4, (int)Game_Statistic.Free_Bless);
		o = Run("press MainCamera LoadCloud", "wait 1");
		Assert.Contains("cloud: loaded slot 29", o);
		Assert.Contains("scene 4", o);
		Assert.Contains("RootUnusedBless: 2", o);
		Assert.Equal(2, ObscuredPrefs.GetInt("Free_Bless"));
		Assert.Equal(10, (double)Game_Statistic.NewCrystal_Value);
	}

	[Fact]
	public void CloudLoadOfAnEmptySlotChangesNothing()
	{
		Start();
		Run("wait 1");
		// An empty slot triggers no scene reload and no save message, and it leaves crystals and
		// the FreeGift_ flag as they were.
		string o = Run("press MainCamera LoadCloud", "wait 1");
		Assert.Contains("cloud: slot 29 is empty", o);
		Assert.DoesNotContain("scene", o);
		Assert.DoesNotContain("Text_SaveDone", o);
		Assert.Equal(10, (double)Game_Statistic.NewCrystal_Value);
		Assert.True(ObscuredPrefs.GetBool("FreeGift_"));
	}

	[Fact]
	public void OfflineEarningsCreditGoldAndCutCooldownsAfterAnAbsence()
	{
		string o = StartWith(() =>
		{
			// The stamp is an hour old and a location is complete. Unit 2 is at level 10, and the
			// skill timer stands at 600 s.
			ObscuredPrefs.SetDouble("TimeOffline", Now() - 3600);
			ObscuredPrefs.SetInt("LocationComplete", 1);
			ObscuredPrefs.SetInt("Level_Unit_2", 10);
			ObscuredPrefs.SetFloat("Current_Timer_Skill_1", 600);
		});
		Assert.True(Game_Statistic.GS.GetComponent<Offline>().Panel_Offline.activeSelf);
		Assert.InRange((double)Game_Statistic.Gold, 9000, 9100);
		Assert.Contains("Panel_Offline/Text_Gold: 9", o);
		// An hour away cuts the 600 s timer by 3600 s to about −3000; the extra first second of
		// play pushes it slightly lower, into the asserted −3100..−3000 range.
		Assert.InRange((float)Game_Statistic.Current_Timer_Skill_1, -3100, -3000);
		Run("wait 5");
		Assert.False(Game_Statistic.GS.GetComponent<Offline>().Panel_Offline.activeSelf);
		// a first run has no stamp: its play time, kept every 30 s, is not credited as time away
		StartWith(() => ObscuredPrefs.DeleteKey("TimeOffline"));
		try
		{
			GameServer.Offset = 3600;
			// The 31-second wait passes the 30-second keeping, so a stamp exists before focus sees
			// the hour-long shift.
			Run("wait 31", "focus");
			Assert.False(Game_Statistic.GS.GetComponent<Offline>().Panel_Offline.activeSelf);
		}
		finally
		{
			GameServer.Offset = 0;
		}
	}

	[Fact]
	public void OfflineCreditNeedsOverAMinuteAwayACompletedLocationAndUnitsBesideTheHero()
	{
		// A stamp only 30 s old is under a minute, so no offline panel opens.
		StartWith(() =>
		{
			ObscuredPrefs.SetDouble("TimeOffline", Now() - 30);
			ObscuredPrefs.SetInt("LocationComplete", 1);
			ObscuredPrefs.SetInt("Level_Unit_1", 200);
		});
		GameObject panel = Game_Statistic.GS.GetComponent<Offline>().Panel_Offline;
		Assert.False(panel.activeSelf);
		Run("wait 5");
		double gold = Game_Statistic.Gold;
		try
		{
			// Each step moves Offset a further hour ahead, so every focus sees a new absence. Each
			// step changes one condition: no completed location, then only the starting units,
			// then a levelled AllUnits[0].
			GameServer.Offset = 3600;
			Game_Statistic.LocationComplete = 0;
			Assert.DoesNotContain("error", Run("focus"));
			Assert.Equal(gold, (double)Game_Statistic.Gold);
			GameServer.Offset = 7200;
			Game_Statistic.LocationComplete = 1;
			Run("focus");
			Assert.False(panel.activeSelf);
			GameServer.Offset = 10800;
			Game_Statistic.GS.AllUnits[0].GetComponent<Units>().Level = 10;
			Run("focus");
			Assert.True(panel.activeSelf);
			Assert.True(Game_Statistic.Gold > gold + 1000);
		}
		finally
		{
			GameServer.Offset = 0;
		}
	}

	void WriteGift(string text)
	{
		// The gifts folder is created first because a new save folder has none. The file name
		// carries Flurry.id_flurry.
		Directory.CreateDirectory(Path.Combine(Save, "gifts"));
		File.WriteAllText(Path.Combine(Save, "gifts", "fantasy_a_" + Flurry.id_flurry + ".txt"), text);
	}

	[Fact]
	public void GiftFileCreditsCrystalsBlessesTicketsAndUpgrades()
	{
		// The fields read as follows: 5 adds crystals (10 to 15), 3 adds blesses, and 2 adds
		// tickets. The fourth field, 1, turns on MultiDouble, and KEY1 is stored as
		// list_key_gift_0 with number_gift set to 1.
		string o = StartWith(() => WriteGift("5 3 2 1 0 0 KEY1"));
		Assert.Contains("Text_Crystal: 15", o);
		Assert.Contains("RootUnusedBless: 3", o);
		Assert.Equal(2, (int)Enchante_Table.Lottery_Bilet);
		Assert.True(Game_Statistic.MultiDouble);
		Assert.Equal("KEY1", ObscuredPrefs.GetString("list_key_gift_0"));
		Assert.Equal(1, ObscuredPrefs.GetInt("number_gift"));
	}

	[Fact]
	public void GiftFileMalformedOrAlreadyTakenCreditsNothing()
	{
		// A non-numeric field and a line with only two fields each credit nothing and raise no
		// error.
		StartWith(() => WriteGift("5 three 2 0 0 0 KEY1"));
		Assert.Equal(10, (double)Game_Statistic.NewCrystal_Value);
		Assert.Equal(0, ObscuredPrefs.GetInt("number_gift"));
		Assert.DoesNotContain("error", StartWith(() => WriteGift("5 3")));
		Assert.Equal(10, (double)Game_Statistic.NewCrystal_Value);
		WriteGift("5 3 2 0 0 0 KEY1");
		// Pause writes the prefs before each restart. The second restart with the same file adds
		// nothing because KEY1 is already recorded.
		Run("pause");
		StartWith(() => { });
		Assert.Equal(15, (double)Game_Statistic.NewCrystal_Value);
		Run("pause");
		StartWith(() => { });
		Assert.Equal(15, (double)Game_Statistic.NewCrystal_Value);
		Assert.Equal(1, ObscuredPrefs.GetInt("number_gift"));
	}

	[Fact]
	public void SettingsSwitchTurnsAnOptionOffAndKeepsIt()
	{
		Start();
		Run("press Tab_4 PressTab");
		// The switch turns the option off in memory and in prefs. The value survives a pause and a
		// restart.
		string o = Run("press Settings_1 MonsterSwitch");
		Assert.Contains("Settings_1/Text_switch: Off", o);
		Assert.False(Settings.Switch_Monster);
		Assert.False(ObscuredPrefs.GetBool("Switch_Monster", true));
		Run("pause");
		StartWith(() => { });
		Assert.False(Settings.Switch_Monster);
	}

	[Fact]
	public void LanguageSwitchRelabelsTheGameInRussian()
	{
		Start();
		// The Russian switch relabels the location, damage per second and restart texts. The
		// English switch changes them back.
		string o = Run("press MainCamera Rus_Language");
		Assert.Contains("LevelLocation: 1 ур.", o);
		Assert.Contains("Text_Dps: Дпс: 0", o);
		Assert.Contains("Restart_text_crystal: 0 кристаллов", o);
		Assert.Equal("Russian", Localization.language);
		Assert.Contains("LevelLocation: 1 lvl.", Run("press MainCamera Eng_Language"));
	}

	[Fact]
	public void LinkToAnotherGameOpensItAndGivesTwoBlessesOnce()
	{
		Start();
		// The first press opens the store page and grants two free blesses, recorded by
		// bonus_for_speed. A second press adds none.
		string o = Run("press MainCamera OpenURL_SpeedClicker");
		Assert.Contains("open URL: market://details?id=com.ElsaRex.Click", o);
		Assert.Contains("RootUnusedBless: 2", o);
		Assert.True(ObscuredPrefs.GetBool("bonus_for_speed"));
		Run("press MainCamera OpenURL_SpeedClicker");
		Assert.Equal(2, (int)Game_Statistic.Free_Bless);
		Assert.Contains("open URL: https://vk.com/example_group", Run("press MainCamera VK_Group"));
	}

	[Fact]
	public void ReviewPromptOpensAfterTwentyMinutesAndLaterOrNowCloseIt()
	{
		Start();
		GameObject panel = Game_Statistic.GS.Panel_info_otziv;
		// The prompt is still closed at 1190 s and open by 1205 s.
		Run("wait 1190");
		Assert.False(panel.activeSelf);
		Run("wait 15");
		Assert.True(panel.activeSelf);
		Run("press MainCamera Otziv_not_now");
		Assert.False(panel.activeSelf);
		Run("wait 1");
		// "Not now" restarts Time_otziv at about 43200 s. After the one-second wait it reads
		// between 43198 and 43199.5, and Otziv stays 1.
		Assert.InRange((float)Game_Statistic.Time_otziv, 43198, 43199.5f);
		Assert.Equal(1, ObscuredPrefs.GetInt("Otziv", 1));
		// "Now" opens a store link and sets Otziv to 0.
		Assert.Contains("open URL: market://", Run("press MainCamera Otziv_now"));
		Assert.Equal(0, ObscuredPrefs.GetInt("Otziv", 1));
	}

	[Fact]
	public async System.Threading.Tasks.Task MusicPlaysRandomTracksWithoutRepeatsWhileMusicIsOn()
	{
		Start();
		AudioSource music = GameObject.Find("Music").GetComponent<AudioSource>();
		string last = null;
		Run("wait 60");
		// Each check, 120 s apart, expects music playing and a clip different from the last one
		// seen.
		for (int i = 0; i < 4; i++)
		{
			Assert.True(music.isPlaying);
			Assert.NotEqual(last, music.clip.name);
			last = music.clip.name;
			Run("wait 120");
		}
		// a single clip plays again after it ends
		Start();
		music = GameObject.Find("Music").GetComponent<AudioSource>();
		music.GetComponent<Music>().Music_ = new[] { music.clip };
		// With a single clip in the list, the simulated wait runs on a task limited to 20 real
		// seconds. If the wait never returns, the test fails instead of hanging.
		await System.Threading.Tasks.Task.Run(() => Run("wait 130")).WaitAsync(TimeSpan.FromSeconds(20));
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void SupportMailOpensWithTheDeviceDetails()
	{
		Start();
		string o = Run("press MailButton SendEmail");
		// The mail link carries the device model and id in its subject, with spaces written as %20
		// and never as +.
		Assert.Contains("open URL: mailto:support@mail.example?subject=", o);
		Assert.Contains("deviceModel%20", o);
		Assert.Contains("id%20" + Flurry.id_flurry, o);
		Assert.DoesNotContain("+", o);
	}

	[Fact]
	public void VideoRewardIsOfferedThenPaysGoldAndIsCounted()
	{
		Start();
		// The video offer appears within 4 s. Playing it pays 1 gold and raises TotalVideoPlay in
		// memory and in prefs.
		Assert.Contains("Text_Video: +1", Run("wait 4"));
		string o = Run("press MainCamera ShowVideo");
		Assert.Contains("ad: video played", o);
		Assert.Contains("Text_Gold: 1", o);
		Assert.Equal(1, (int)VideoPlay.TotalVideoPlay);
		Assert.Equal(1, ObscuredPrefs.GetInt("TotalVideoPlay"));
	}

	[Fact]
	public void StatisticsTabShowsCountersAndTimeInGameWhileOpen()
	{
		Start();
		Run("tap 3");
		// Sixty-one seconds with the tab open updates the clicks counter and shows time in game as
		// one minute and some seconds.
		string o = Run("press Tab_3 PressTab", "wait 61");
		Assert.Contains("Stat_Clicks: 3", o);
		Assert.Contains("Stat_Time_in_Game: 1m ", o);
	}
}
