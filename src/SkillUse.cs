/*
 * Drives one skill button. Each UseSkill_N starts skill N: it locks the button, computes the
 * reload timer and writes the active flag and effect value into static Game_Statistic fields. The
 * matching StopSkill_N later restores the effect, the icon colors and the flag, and ReadyToUse
 * makes the button pressable again. Skill 8 is an armed boost: UseSkill_8 sets Skill_8_Effect to
 * 8, and the next skill 1–7 retags it with its own number, calls StopSkill_8 through SU_8 and
 * takes its stronger values. Each use of skills 1–7 records LastSkill and PrelastSkill, whose
 * timers skill 9 cuts, and then saves through the camera's Game_Statistic.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SkillUse : MonoBehaviour 
{
	/// <summary>
	/// Icon background whose color shows state: white after ReadyToUse, green while running, yellow
	/// when boosted by skill 8, and Game_Statistic.defaultgraySkillBack after stopping.
	/// </summary>
	public UISprite BackIcon; 
	public UILabel TextTime; 
	/// <summary>
	/// Only UseSkill_5 and StopSkill_5 touch this label, turning it yellow and then white again.
	/// </summary>
	public UILabel Gold; 
	
	/// <summary>
	/// Instance whose StopSkill_8 runs when a skill consumes the armed boost. It must be assigned
	/// before any use while Skill_8_Effect is 8, and StopSkill_8 recolors that instance's labels,
	/// not this one's.
	/// </summary>
	public SkillUse SU_8;
	
	/// <summary>
	/// Shown and animated only while skill 1 runs.
	/// </summary>
	public GameObject Skill_1_Hit; 
	
	/// <summary>
	/// Supplies AllUnits and Unit_1 for the damage and DPS refreshes in skills 2, 6 and 7.
	/// </summary>
	public Game_Statistic GS; 
	
	/// <summary>
	/// Restores the idle look with localized text and re-enables the collider that every use method
	/// disables, so the button can be pressed again.
	/// </summary>
	public void ReadyToUse()
	{
		TextTime.color = Color.white;
		BackIcon.color = Color.white;
		
		if(Localization.language == "Russian")
		{
			TextTime.text = "Готово";
		} 
		else
		{
			TextTime.text = "Ready";
		} 
		
		collider.enabled = true;
	}
	
	public void UseSkill_1()
		{
			TextTime.color = Color.yellow;
			collider.enabled = false;
			
			// Enchant bonus for the current weapon enchant level, read as a percent and scaled to
			// a fraction, e.g. a table value of 10 becomes 0.1.
			ObscuredDouble EnchantReload = Convert.ToDouble(Enchante_Table.Et.Table_Bonus_TimeSkill[Enchante_Table.Enchant_Level_Weapon]); 
			EnchantReload /= 100;
			
			// Reload = default × (1 − fraction) × Talant_18_number. A default of 600 with fraction
			// 0.1 and multiplier 1 gives 540. Every timed skill and StopSkill_8 use this same
			// formula.
			Game_Statistic.Current_Timer_Skill_1 = Convert.ToSingle((Game_Statistic.Default_Reload_Skill_1 - Game_Statistic.Default_Reload_Skill_1 * EnchantReload) * Game_Statistic.Talant_18_number);
			
			// 30 plus a talent value; skills 1–5 and 7 each read their own talent, 19 to 24 in
			// order.
			Game_Statistic.UseSkill_Current_1 = 30f + Game_Statistic.Talant_19_number;
			
			// Consumes an armed boost by replacing 8 with this skill's number before the check
			// below, so the same call already takes the boosted branch. Swapping the two ifs would
			// drop the boost on the first use after arming.
			if(Game_Statistic.Skill_8_Effect == 8)
			{
				Game_Statistic.Skill_8_Effect = 1; 
				SU_8.StopSkill_8();
			} 
			// Tag 1 means skill 8 boosted this use: the icon turns yellow and Skill_1Hit_Time
			// becomes 0.04 instead of 0.08.
			if(Game_Statistic.Skill_8_Effect == 1)
			{
				BackIcon.color = Color.yellow;
				Game_Statistic.Skill_1Hit_Time = 0.04f;
			} 
			else
			{
				BackIcon.color = Color.green;
				Game_Statistic.Skill_1Hit_Time = 0.08f;
			} 
			
			Game_Statistic.Skill_Active_1 = true;
			
			// Activated before Play; StopSkill_1 stops the animation before deactivating,
			// mirroring this order.
			NGUITools.SetActive(Skill_1_Hit, true);
			
			Skill_1_Hit.animation.Play();
			
			// Shifts the history one step so skill 9 can reach both of the last two skills; only
			// the newest one is also persisted.
			Game_Statistic.PrelastSkill = Game_Statistic.LastSkill;
			Game_Statistic.LastSkill = 1;
			ObscuredPrefs.SetInt("LastSkill", 1);
			
			// Writes the updated statics through the Game_Statistic on the camera.
			Game_Statistic.Camera.GetComponent<Game_Statistic>().Save();
		}
	
		
		public void UseSkill_2()
		{
			TextTime.color = Color.yellow;
			collider.enabled = false;
			
			ObscuredDouble EnchantReload = Convert.ToDouble(Enchante_Table.Et.Table_Bonus_TimeSkill[Enchante_Table.Enchant_Level_Weapon]); 
			EnchantReload /= 100;
			
			Game_Statistic.Current_Timer_Skill_2 = Convert.ToSingle((Game_Statistic.Default_Reload_Skill_2 - Game_Statistic.Default_Reload_Skill_2 * EnchantReload) * Game_Statistic.Talant_18_number);
			
			Game_Statistic.UseSkill_Current_2 = 30f + Game_Statistic.Talant_20_number;
			
			Game_Statistic.Skill_Active_2 = true;
			
			if(Game_Statistic.Skill_8_Effect == 8)
			{
				Game_Statistic.Skill_8_Effect = 2; 
				SU_8.StopSkill_8();
			} 
			// Boosted use sets the effect to 4 instead of 2; StopSkill_2 returns it to 1.
			if(Game_Statistic.Skill_8_Effect == 2)
			{
				BackIcon.color = Color.yellow;
				Game_Statistic.Skill_2_Effect = 4;
			} 
			else
			{
				BackIcon.color = Color.green;
				Game_Statistic.Skill_2_Effect = 2;
			} 

			// Units recompute damage after Skill_2_Effect changes. DPS is then refreshed from
			// AllUnits[1], so the list must hold at least two units.
			foreach(GameObject unit in GS.AllUnits)
			{
				unit.GetComponent<Units>().CheckDamage();
			} 
			
			GS.DpsCheck(GS.AllUnits[1]);
			
			Game_Statistic.PrelastSkill = Game_Statistic.LastSkill;
			Game_Statistic.LastSkill = 2;
			ObscuredPrefs.SetInt("LastSkill", 2);
			
			Game_Statistic.Camera.GetComponent<Game_Statistic>().Save();
		}
	
	
		public void UseSkill_3()
		{
			TextTime.color = Color.yellow;
			BackIcon.color = Color.green;
			collider.enabled = false;
			
			ObscuredDouble EnchantReload = Convert.ToDouble(Enchante_Table.Et.Table_Bonus_TimeSkill[Enchante_Table.Enchant_Level_Weapon]); 
			EnchantReload /= 100;
			
			Game_Statistic.Current_Timer_Skill_3 = Convert.ToSingle((Game_Statistic.Default_Reload_Skill_3 - Game_Statistic.Default_Reload_Skill_3 * EnchantReload) * Game_Statistic.Talant_18_number);
			
			Game_Statistic.UseSkill_Current_3 = 30f + Game_Statistic.Talant_21_number;
			
			Game_Statistic.Skill_Active_3 = true;
			
			if(Game_Statistic.Skill_8_Effect == 8)
			{
				Game_Statistic.Skill_8_Effect = 3; 
				SU_8.StopSkill_8();
			} 
			// Effect 100 when boosted, 50 otherwise; StopSkill_3 sets it to 0. This overrides the
			// green set above.
			if(Game_Statistic.Skill_8_Effect == 3)
			{
				BackIcon.color = Color.yellow;
				Game_Statistic.Skill_3_Effect = 100;
			} 
			else
			{
				BackIcon.color = Color.green;
				Game_Statistic.Skill_3_Effect = 50;
			} 
			
			Game_Statistic.PrelastSkill = Game_Statistic.LastSkill;
			Game_Statistic.LastSkill = 3;
			ObscuredPrefs.SetInt("LastSkill", 3);
			
			Game_Statistic.Camera.GetComponent<Game_Statistic>().Save();
		}
	
		public void UseSkill_4()
		{
			TextTime.color = Color.yellow;
			BackIcon.color = Color.green;
			collider.enabled = false;
			
			ObscuredDouble EnchantReload = Convert.ToDouble(Enchante_Table.Et.Table_Bonus_TimeSkill[Enchante_Table.Enchant_Level_Weapon]); 
			EnchantReload /= 100;
			
			Game_Statistic.Current_Timer_Skill_4 = Convert.ToSingle((Game_Statistic.Default_Reload_Skill_4 - Game_Statistic.Default_Reload_Skill_4 * EnchantReload) * Game_Statistic.Talant_18_number);
			
			Game_Statistic.UseSkill_Current_4 = 30f + Game_Statistic.Talant_22_number;
			
			Game_Statistic.Skill_Active_4 = true;
			
			if(Game_Statistic.Skill_8_Effect == 8)
			{
				Game_Statistic.Skill_8_Effect = 4; 
				SU_8.StopSkill_8();
			} 
			// Same 4-versus-2 pattern as skill 2 with a reset to 1 on stop, but no damage or DPS
			// refresh follows.
			if(Game_Statistic.Skill_8_Effect == 4)
			{
				BackIcon.color = Color.yellow;
				Game_Statistic.Skill_4_Effect = 4;
			} 
			else
			{
				BackIcon.color = Color.green;
				Game_Statistic.Skill_4_Effect = 2;
			} 
			
			Game_Statistic.PrelastSkill = Game_Statistic.LastSkill;
			Game_Statistic.LastSkill = 4;
			ObscuredPrefs.SetInt("LastSkill", 4);
			
			Game_Statistic.Camera.GetComponent<Game_Statistic>().Save();
		}
	
	public void UseSkill_5()
	{
		Gold.color = Color.yellow;
		TextTime.color = Color.yellow;
		BackIcon.color = Color.green;
		collider.enabled = false;
		
		ObscuredDouble EnchantReload = Convert.ToDouble(Enchante_Table.Et.Table_Bonus_TimeSkill[Enchante_Table.Enchant_Level_Weapon]); 
		EnchantReload /= 100;
		
		Game_Statistic.Current_Timer_Skill_5 = Convert.ToSingle((Game_Statistic.Default_Reload_Skill_5 - Game_Statistic.Default_Reload_Skill_5 * EnchantReload) * Game_Statistic.Talant_18_number);
		
		Game_Statistic.UseSkill_Current_5 = 30f + Game_Statistic.Talant_23_number;
		
		Game_Statistic.Skill_Active_5 = true;
		
		// Skill 5 has no boosted branch. The armed boost is still consumed, and tag 5 stays until
		// StopSkill_5 clears it.
		if(Game_Statistic.Skill_8_Effect == 8)
		{
			Game_Statistic.Skill_8_Effect = 5; 
			SU_8.StopSkill_8();
		} 
		
		Game_Statistic.PrelastSkill = Game_Statistic.LastSkill;
		Game_Statistic.LastSkill = 5;
		ObscuredPrefs.SetInt("LastSkill", 5);
		
		Game_Statistic.Camera.GetComponent<Game_Statistic>().Save();
	}
	
	public void UseSkill_6()
	{
		collider.enabled = false;
		
		ObscuredDouble EnchantReload = Convert.ToDouble(Enchante_Table.Et.Table_Bonus_TimeSkill[Enchante_Table.Enchant_Level_Weapon]); 
		EnchantReload /= 100;
		
		Game_Statistic.Current_Timer_Skill_6 = Convert.ToSingle((Game_Statistic.Default_Reload_Skill_6 - Game_Statistic.Default_Reload_Skill_6 * EnchantReload) * Game_Statistic.Talant_18_number);
		
		// Set to 0 here, not 30 plus a talent as for skills 1–5 and 7.
		Game_Statistic.UseSkill_Current_6 = 0f;
		
		Game_Statistic.Skill_Active_6 = true;
		
		if(Game_Statistic.Skill_8_Effect == 8)
		{
			Game_Statistic.Skill_8_Effect = 6; 
			SU_8.StopSkill_8();
		} 
		
		// This effect accumulates across uses: each use adds 0.1 when boosted or 0.05 otherwise,
		// e.g. 0.2 becomes 0.25. StopSkill_6 never resets it, so the running total is persisted.
		if(Game_Statistic.Skill_8_Effect == 6)
		{
			BackIcon.color = Color.yellow;
			Game_Statistic.Skill_6_Effect = Game_Statistic.Skill_6_Effect + 0.1f;
		} 
		else
		{
			BackIcon.color = Color.green;
			Game_Statistic.Skill_6_Effect = Game_Statistic.Skill_6_Effect + 0.05f;
		} 
		ObscuredPrefs.SetDouble("Skill_6_Effect", Game_Statistic.Skill_6_Effect);
		
		// Damage and DPS refresh as in skill 2, needing the same two or more units.
		foreach(GameObject unit in GS.AllUnits)
		{
			unit.GetComponent<Units>().CheckDamage();
		} 
		
		GS.DpsCheck(GS.AllUnits[1]);
		
		Game_Statistic.PrelastSkill = Game_Statistic.LastSkill;
		Game_Statistic.LastSkill = 6;
		ObscuredPrefs.SetInt("LastSkill", 6);
		
		Game_Statistic.Camera.GetComponent<Game_Statistic>().Save();
	}
	
	public void UseSkill_7()
	{
		TextTime.color = Color.yellow;
		BackIcon.color = Color.green;
		collider.enabled = false;
		
		ObscuredDouble EnchantReload = Convert.ToDouble(Enchante_Table.Et.Table_Bonus_TimeSkill[Enchante_Table.Enchant_Level_Weapon]); 
		EnchantReload /= 100;
		
		Game_Statistic.Current_Timer_Skill_7 = Convert.ToSingle((Game_Statistic.Default_Reload_Skill_7 - Game_Statistic.Default_Reload_Skill_7 * EnchantReload) * Game_Statistic.Talant_18_number);
		
		Game_Statistic.UseSkill_Current_7 = 30f + Game_Statistic.Talant_24_number;
		
		Game_Statistic.Skill_Active_7 = true;
		
		if(Game_Statistic.Skill_8_Effect == 8)
		{
			Game_Statistic.Skill_8_Effect = 7; 
			SU_8.StopSkill_8();
		} 
		
		// Effect 6 when boosted, 3 otherwise, reset to 1 by StopSkill_7. Only Unit_1's DPS is
		// refreshed.
		if(Game_Statistic.Skill_8_Effect == 7)
		{
			BackIcon.color = Color.yellow;
			Game_Statistic.Skill_7_Effect = 6;
		} 
		else
		{
			BackIcon.color = Color.green;
			Game_Statistic.Skill_7_Effect = 3; 
		} 
		
		
		GS.DpsCheck(GS.Unit_1.gameObject);
		
		Game_Statistic.PrelastSkill = Game_Statistic.LastSkill;
		Game_Statistic.LastSkill = 7;
		ObscuredPrefs.SetInt("LastSkill", 7);
		
		Game_Statistic.Camera.GetComponent<Game_Statistic>().Save();
	}
	
	
	/// <summary>
	/// Only arms the boost: there is no timer, history update or save here. Skill 8's reload starts
	/// in StopSkill_8 once another skill consumes the boost.
	/// </summary>
	public void UseSkill_8()
	{
		collider.enabled = false;
		
		BackIcon.color = Color.green;
		Game_Statistic.Skill_8_Effect = 8;
	}
	
	
	public void UseSkill_9()
	{
		collider.enabled = false;
		
		ObscuredDouble EnchantReload = Convert.ToDouble(Enchante_Table.Et.Table_Bonus_TimeSkill[Enchante_Table.Enchant_Level_Weapon]); 
		EnchantReload /= 100;
		
		Game_Statistic.Current_Timer_Skill_9 = Convert.ToSingle((Game_Statistic.Default_Reload_Skill_9 - Game_Statistic.Default_Reload_Skill_9 * EnchantReload) * Game_Statistic.Talant_18_number);
		
		Game_Statistic.UseSkill_Current_9 = 0f;
		
		Game_Statistic.Skill_Active_9 = true;
		
		// Cuts 3600 off the timer of the last skill used, e.g. a skill-3 timer of 5000 drops to
		// 1400. LastSkill values outside 1–7 leave all timers unchanged, and skill 9 itself never
		// updates LastSkill or PrelastSkill.
		switch(Game_Statistic.LastSkill)
		{
		case 1: 
			Game_Statistic.Current_Timer_Skill_1 = Game_Statistic.Current_Timer_Skill_1 - 3600f;
			break;
		case 2: 
			Game_Statistic.Current_Timer_Skill_2 = Game_Statistic.Current_Timer_Skill_2 - 3600f;
			break;
		case 3: 
			Game_Statistic.Current_Timer_Skill_3 = Game_Statistic.Current_Timer_Skill_3 - 3600f;
			break;
		case 4: 
			Game_Statistic.Current_Timer_Skill_4 = Game_Statistic.Current_Timer_Skill_4 - 3600f;
			break;
		case 5: 
			Game_Statistic.Current_Timer_Skill_5 = Game_Statistic.Current_Timer_Skill_5 - 3600f;
			break;
		case 6: 
			Game_Statistic.Current_Timer_Skill_6 = Game_Statistic.Current_Timer_Skill_6 - 3600f;
			break;
		case 7: 
			Game_Statistic.Current_Timer_Skill_7 = Game_Statistic.Current_Timer_Skill_7 - 3600f;
			break;
		} 
		
		// With the boost armed, skill 9 consumes it by starting skill 8's reload and applies the
		// same cut to the skill before the last. Skill_8_Effect stays 8 until StopSkill_9 sets it
		// to 0.
		if(Game_Statistic.Skill_8_Effect == 8)
		{
			SU_8.StopSkill_8();
			
			switch(Game_Statistic.PrelastSkill)
			{
			case 1: 
				Game_Statistic.Current_Timer_Skill_1 = Game_Statistic.Current_Timer_Skill_1 - 3600f;
				break;
			case 2: 
				Game_Statistic.Current_Timer_Skill_2 = Game_Statistic.Current_Timer_Skill_2 - 3600f;
				break;
			case 3: 
				Game_Statistic.Current_Timer_Skill_3 = Game_Statistic.Current_Timer_Skill_3 - 3600f;
				break;
			case 4: 
				Game_Statistic.Current_Timer_Skill_4 = Game_Statistic.Current_Timer_Skill_4 - 3600f;
				break;
			case 5: 
				Game_Statistic.Current_Timer_Skill_5 = Game_Statistic.Current_Timer_Skill_5 - 3600f;
				break;
			case 6: 
				Game_Statistic.Current_Timer_Skill_6 = Game_Statistic.Current_Timer_Skill_6 - 3600f;
				break;
			case 7: 
				Game_Statistic.Current_Timer_Skill_7 = Game_Statistic.Current_Timer_Skill_7 - 3600f;
				break;
			} 
		} 
		
		Game_Statistic.Camera.GetComponent<Game_Statistic>().Save();
	}
	
	public void StopSkill_1()
	{
		TextTime.color = Color.white;
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		
		Game_Statistic.Skill_Active_1 = false;
		
		Skill_1_Hit.animation.Stop();
		NGUITools.SetActive(Skill_1_Hit, false);
		// Clears the boost tag; a still-armed 8 (skill 8 pressed during this skill) stays for the
		// next skill to take.
		if(Game_Statistic.Skill_8_Effect != 8)
			Game_Statistic.Skill_8_Effect = 0;
		
		// StopSkill_1–7 and 9 only write their zeroed timer key and do not call Save.
		ObscuredPrefs.SetFloat("Current_Timer_Skill_1", 0f);
	}
	
	public void StopSkill_2()
	{
		// The multiplier is reset before the damage refresh so units recompute without the skill;
		// DpsCheck again needs at least two entries in AllUnits.
		Game_Statistic.Skill_2_Effect = 1;
		
		foreach(GameObject unit in GS.AllUnits)
		{
			unit.GetComponent<Units>().CheckDamage();
		} 
		
		GS.DpsCheck(GS.AllUnits[1]);
		
		TextTime.color = Color.white;
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		
		Game_Statistic.Skill_Active_2 = false;
		if(Game_Statistic.Skill_8_Effect != 8)
			Game_Statistic.Skill_8_Effect = 0;
		
		ObscuredPrefs.SetFloat("Current_Timer_Skill_2", 0f);
	}
	
	public void StopSkill_3()
	{
		// Back to 0, the resting value for skill 3; skills 2, 4 and 7 rest at 1 instead.
		Game_Statistic.Skill_3_Effect = 0;
		
		TextTime.color = Color.white;
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		
		Game_Statistic.Skill_Active_3 = false;
		if(Game_Statistic.Skill_8_Effect != 8)
			Game_Statistic.Skill_8_Effect = 0;
		
		ObscuredPrefs.SetFloat("Current_Timer_Skill_3", 0f);
	}
	
	public void StopSkill_4()
	{
		Game_Statistic.Skill_4_Effect = 1;
		
		TextTime.color = Color.white;
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		
		Game_Statistic.Skill_Active_4 = false;
		if(Game_Statistic.Skill_8_Effect != 8)
			Game_Statistic.Skill_8_Effect = 0;
		
		ObscuredPrefs.SetFloat("Current_Timer_Skill_4", 0f);
	}
	
	public void StopSkill_5()
	{
		// Reverts the Gold label that UseSkill_5 turned yellow.
		Gold.color = Color.white;
		TextTime.color = Color.white;
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		
		Game_Statistic.Skill_Active_5 = false;
		if(Game_Statistic.Skill_8_Effect != 8)
			Game_Statistic.Skill_8_Effect = 0;
		
		ObscuredPrefs.SetFloat("Current_Timer_Skill_5", 0f);
	}
	
	public void StopSkill_6()
	{
		TextTime.color = Color.white;
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		
		// Skill_6_Effect is left as accumulated.
		Game_Statistic.Skill_Active_6 = false;
		if(Game_Statistic.Skill_8_Effect != 8)
			Game_Statistic.Skill_8_Effect = 0;
		
		ObscuredPrefs.SetFloat("Current_Timer_Skill_6", 0f);
	}
	
	public void StopSkill_7()
	{
		// Reset to 1 before refreshing Unit_1's DPS, so the refresh sees the plain value.
		Game_Statistic.Skill_7_Effect = 1;
		
		GS.DpsCheck(GS.Unit_1.gameObject);
		
		TextTime.color = Color.white;
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		
		Game_Statistic.Skill_Active_7 = false;
		if(Game_Statistic.Skill_8_Effect != 8)
			Game_Statistic.Skill_8_Effect = 0;
		
		ObscuredPrefs.SetFloat("Current_Timer_Skill_7", 0f);
	} 
	
	/// <summary>
	/// Starts skill 8's reload with the shared formula and sets WaitRestoreSkill_8. Skill_8_Effect
	/// is not touched here: callers 1–7 retag it first, while skill 9 leaves it at 8.
	/// </summary>
	public void StopSkill_8()
	{
		TextTime.color = Color.white;
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		
		ObscuredDouble EnchantReload = Convert.ToDouble(Enchante_Table.Et.Table_Bonus_TimeSkill[Enchante_Table.Enchant_Level_Weapon]); 
		EnchantReload /= 100;
		
		Game_Statistic.Current_Timer_Skill_8 = Convert.ToSingle((Game_Statistic.Default_Reload_Skill_8 - Game_Statistic.Default_Reload_Skill_8 * EnchantReload) * Game_Statistic.Talant_18_number);
		
		Game_Statistic.WaitRestoreSkill_8 = true;
		
		ObscuredPrefs.SetFloat("Current_Timer_Skill_8", 0f);
		Game_Statistic.Camera.GetComponent<Game_Statistic>().Save();
	}
	
	public void StopSkill_9()
	{
		TextTime.color = Color.white;
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		
		Game_Statistic.Skill_Active_9 = false;
		// Cleared unconditionally, unlike StopSkill_1–7, so an armed boost does not outlast skill
		// 9.
		Game_Statistic.Skill_8_Effect = 0;
		
		ObscuredPrefs.SetFloat("Current_Timer_Skill_9", 0f);
	}
}
