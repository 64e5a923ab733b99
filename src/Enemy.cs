/*
 * Sets up one monster or the treasure chest and writes its name and HP into Control's labels.
 * SelectMonster marks every fifth location as a boss and fills the boss reward text;
 * TreasureSummon clears Boss instead. Both end in SetStats, which reads this location's HP and
 * gold from EnemyStat. Game_Statistic.GS and its CC must be set before either is called.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// A monster of Control.AllEnemy, or the treasure chest: HP and gold come from EnemyStat for the
/// current location.
/// </summary>
public class Enemy : MonoBehaviour
{
	public ObscuredDouble CurrentHP;
	public ObscuredDouble MaxHP;
	public ObscuredDouble Money;
	public ObscuredBool Boss;
	public ObscuredBool Treasure;
	public ObscuredInt RewardBoss;
	public ObscuredString enemy_name_rus;
	public ObscuredString enemy_name_eng;

	public void SelectMonster()
	{
		Treasure = false;
		// Location 10 gives a boss and location 12 does not.
		Boss = Game_Statistic.CurrentLocation % 5 == 0;
		RewardBoss = Game_Statistic.NumberOfBoss;
		Control.animEnemy = GetComponent<Animator>();
		// Boss crystals are paid from location 100.
		if (Boss && Game_Statistic.CurrentLocation >= 100)
		{
			if (Localization.language == "Russian")
				Game_Statistic.GS.TextRewardForBoss.text = "Награда: " + RewardBoss + " кристаллов";
			else
				Game_Statistic.GS.TextRewardForBoss.text = "Reward: " + RewardBoss + " crystals";
		}
		else
		{
			Game_Statistic.GS.TextRewardForBoss.text = "";
		}
		SetStats();
	}

	public void TreasureSummon()
	{
		Treasure = true;
		Boss = false;
		SetStats();
	}

	void SetStats()
	{
		// Index is location - 1, so CurrentLocation must be 1 to 5000; location 5 reads HP[4] =
		// ceil(10 × 1.15⁴) × 10 = 180 and Money[4] = 18.
		MaxHP = Convert.ToDouble(EnemyStat.HP[Game_Statistic.CurrentLocation - 1]);
		Money = Convert.ToDouble(EnemyStat.Money[Game_Statistic.CurrentLocation - 1]);
		CurrentHP = MaxHP;
		Control CC = Game_Statistic.GS.CC;
		if (Localization.language == "Russian")
		{
			CC.Text_EnemyName.text = enemy_name_rus;
			CC.Text_EnemyHp.text = DoubleToText.CheckNumber(MaxHP) + " ОЖ";
		}
		else
		{
			CC.Text_EnemyName.text = enemy_name_eng;
			CC.Text_EnemyHp.text = DoubleToText.CheckNumber(MaxHP) + " HP";
		}
	}
}
