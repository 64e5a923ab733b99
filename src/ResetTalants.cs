/*
 * Refunds three quarters of the crystals spent on talents and returns each tagged talent, the 26
 * talent values, combo state and unit stats to their starting values. Each change is written both
 * to a static Game_Statistic field and to ObscuredPrefs, so the values agree after a restart.
 * Reset also closes the talent panel, clears CanResetTalants and disables the reset button.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class ResetTalants : MonoBehaviour {

	public UILabel CrystalValue;
	public GameObject Panel;
	/// <summary>
	/// Dark grey tint applied to talent sprites at level 0.
	/// </summary>
	Color Unactive = new Color(0.12f, 0.12f, 0.12f) ;
	public void Reset(){
		// FindGameObjectsWithTag returns only active objects; activating this tab's contents until
		// the end of Reset lets tagged objects beneath it be found.
		NGUITools.SetActive(Game_Statistic.Camera.GetComponent<Game_Statistic> ().Tab_1.GetComponent<Tab> ().Inside, true);
		// The int cast truncates: 10 spent crystals become 7.5, then 7 refunded.
		Game_Statistic.UsedCrystal = (int)((float)Game_Statistic.UsedCrystal*0.75f);

		Game_Statistic.NewCrystal_Value = Game_Statistic.NewCrystal_Value +Game_Statistic.UsedCrystal;
		Game_Statistic.UsedCrystal = 0;
		double a = Game_Statistic.NewCrystal_Value;
		// The shown total is rounded up, while the stored value keeps any fraction.
		CrystalValue.text = ""+String.Format("{0:#,###0}", DoubleToText.CheckNumber(Math.Ceiling (a)));
		ObscuredPrefs.SetDouble("NewCrystal_Value", Game_Statistic.NewCrystal_Value);
		ObscuredPrefs.SetDouble("UsedCrystal_New", 0);
		foreach(GameObject Talant in GameObject.FindGameObjectsWithTag("Talant")){
			Talant.GetComponent<Talants>().Level = 0;
			Talant.GetComponent<Talants>().CheckCost();
			Talant.GetComponent<Talants>().Text_Level.text = "";
			Talant.GetComponent<Talants>().Talant_Sprite.color = Unactive;
			// Saved levels are keyed by each talent's Number, so the level and key stay matched.
			ObscuredPrefs.SetInt("Talant_Lvl_"+Talant.GetComponent<Talants>().Number,0);
		}
		// Both idle bonuses return to the neutral multiplier 1, which Offline uses for idle DPS.
		Game_Statistic.Talant4_BonusGoldIdle = Game_Statistic.Talant_11_BonusDPSIdle =  1;
		// Starting values differ per talent, mostly 1 or 0 and 10 for talent 14; these stored
		// values must stay equal to the static assignments below.
		ObscuredPrefs.SetFloat("Talant_1_number",1f);
		ObscuredPrefs.SetFloat("Talant_2_number",1f);
		ObscuredPrefs.SetFloat("Talant_3_number",1f);
		ObscuredPrefs.SetFloat("Talant_4_number",1f);
		ObscuredPrefs.SetFloat("Talant_5_number",1f); 
		ObscuredPrefs.SetFloat("Talant_6_number",0f);
		ObscuredPrefs.SetFloat("Talant_7_number",0f);
		ObscuredPrefs.SetFloat("Talant_8_number",0f);
		ObscuredPrefs.SetFloat("Talant_9_number",1f);
		ObscuredPrefs.SetFloat("Talant_10_number",1f);
		ObscuredPrefs.SetFloat("Talant_11_number",1f);
		ObscuredPrefs.SetFloat("Talant_12_number",1f);
		ObscuredPrefs.SetFloat("Talant_13_number",0f);
		ObscuredPrefs.SetFloat("Talant_14_number",10f);
		ObscuredPrefs.SetFloat("Talant_15_number",1f);
		ObscuredPrefs.SetFloat("Talant_16_number",1f);
		ObscuredPrefs.SetFloat("Talant_17_number",0f);
		ObscuredPrefs.SetFloat("Talant_18_number",1f);
		ObscuredPrefs.SetFloat("Talant_19_number",0f);
		ObscuredPrefs.SetFloat("Talant_20_number",0f);
		ObscuredPrefs.SetFloat("Talant_21_number",0f);
		ObscuredPrefs.SetFloat("Talant_22_number",0f);
		ObscuredPrefs.SetFloat("Talant_23_number",0f);
		ObscuredPrefs.SetFloat("Talant_24_number",0f);
		ObscuredPrefs.SetFloat("Talant_25_number",1);	
		ObscuredPrefs.SetFloat("Talant_26_number",0);	
		Game_Statistic.Talant_1_number = 1;
		Game_Statistic.Talant_2_number = 1;
		Game_Statistic.Talant_3_number = 1;
		Game_Statistic.Talant_4_number = 1;
		Game_Statistic.Talant_5_number = 1; 
		Game_Statistic.Talant_6_number = 0;
		Game_Statistic.Talant_7_number = 0;
		Game_Statistic.Talant_8_number = 0;
		Game_Statistic.Talant_9_number = 1;
		Game_Statistic.Talant_10_number = 1;
		Game_Statistic.Talant_11_number = 1;
		Game_Statistic.Talant_12_number = 1;
		Game_Statistic.Talant_13_number = 0;
		Game_Statistic.Talant_14_number = 10;
		Game_Statistic.Talant_15_number = 1;
		Game_Statistic.Talant_16_number = 1;
		Game_Statistic.Talant_17_number = 0;
		Game_Statistic.Talant_18_number = 1;
		Game_Statistic.Talant_19_number = 0;
		Game_Statistic.Talant_20_number = 0;
		Game_Statistic.Talant_21_number = 0;
		Game_Statistic.Talant_22_number = 0;
		Game_Statistic.Talant_23_number = 0;
		Game_Statistic.Talant_24_number = 0;
		Game_Statistic.Talant_25_number = 1;
		Game_Statistic.Talant_26_number = 0;
		Game_Statistic.Talant_Cost_Slot = 1;
		ObscuredPrefs.SetInt("Talant_Cost_Slot",1);
		ObscuredPrefs.SetBool("Talant_Combo_Buy",false);
		Game_Statistic.Talant_Combo_Buy = false;
		Game_Statistic .Timer_idle_combo = false;
		Game_Statistic .TimerTalantCombo = 0;
		// Copied after the reset, so the treasure chance takes the restored Talant_10_number of 1.
		Game_Statistic.Chanse_treasure = Game_Statistic.Talant_10_number;
		Game_Statistic.Camera.GetComponent<Game_Statistic>().Stat_CritDamage.text = "x"+String.Format("{0:#,###0}", Game_Statistic.CritDamage);
		foreach(GameObject unit in GameObject.FindGameObjectsWithTag("Units")){
			// Units other than number 1 with a bless level refresh their bless view before their
			// data and damage are rebuilt from the reset talents.
			if(unit.GetComponent<Units>().Number!=1&&unit.GetComponent<Units>().BlessLevel>0){
				unit.GetComponent<Units>().ChangeBlessView();
			}
			unit.GetComponent<Units>().StartData();
			unit.GetComponent<Units>().CheckDamage();
		}
		// DPS is recomputed once after all units have been updated.
		Game_Statistic.Camera.GetComponent<Game_Statistic>().DpsCheck(Game_Statistic.Camera.GetComponent<Game_Statistic>().AllUnits[1]);
		// Locations that are multiples of 5 keep their current kill requirement.
		if(Game_Statistic.CurrentLocation%5!=0){
			Game_Statistic.NeedMonsterKill = 10;
		}
		Game_Statistic.Camera.GetComponent<Control>().BuyTalant14();
		Game_Statistic.OpenPanel = null;
		Game_Statistic.HideMoney = false;
		// Moves the panel off-screen rather than deactivating it.
		Panel.transform.localPosition = new Vector3(1660,900,0);
		// Restores the money sorting order lowered while a panel covers the screen.
		foreach(GameObject circle  in GameObject.FindGameObjectsWithTag("Money")){
			circle.renderer.sortingOrder = 5;
		}
		// Reset is left unavailable until CanResetTalants is set true again, and the stored flag
		// keeps it so across restarts.
		Game_Statistic.CanResetTalants = false;
		ObscuredPrefs.SetBool("CanResetTalants",false);
		Game_Statistic.Camera.GetComponent<Game_Statistic>().ResetTalantsButton.collider.enabled = false;
		Game_Statistic.Camera.GetComponent<Game_Statistic>().Text_Reset_Talants.color = Color.red;
		NGUITools.SetActive(Game_Statistic.Camera.GetComponent<Game_Statistic> ().Tab_1.GetComponent<Tab> ().Inside, false);
	}


}
