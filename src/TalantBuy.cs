/*
 * Spends crystals on talent levels and applies each talent's effect. BuyTalant charges either the
 * slot-opening price (for a talent at level 0) or the talent's TotalCost (for an upgrade). It then
 * updates the static crystal totals in Game_Statistic, refreshes the balance label, saves the
 * changed values through ObscuredPrefs and calls TalantActivate. TalantActivate reads
 * Father.Number, changes the matching Game_Statistic multiplier, and rewrites the current-level
 * and next-level labels. BuyTalants_1000 adds 1000 levels for a flat 1000 crystals and applies the
 * talent-12 bonus directly. Every method works on the static Father, so that talent must be
 * assigned before any button calls in, and Level must already be raised when TalantActivate runs.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class TalantBuy : MonoBehaviour
{	

    public UILabel CrystalValue;

    /// <summary>
    /// Static, so every TalantBuy instance acts on the same Talants object. The buy methods
    /// dereference it with no null check, so it must be set before a buy button fires.
    /// </summary>
    public static Talants Father;

	/// <summary>
	/// One audio source is played per purchase, in turn. CrystalNumber cycles 0 through 6, so this
	/// array needs at least seven entries.
	/// </summary>
	public GameObject[] sound_crystal; 
	/// <summary>
	/// Index of the next sound in sound_crystal. It advances after each purchase and wraps from 6
	/// back to 0.
	/// </summary>
	public ObscuredInt CrystalNumber;
    private Game_Statistic GS;
    void Awake()
    {
        // Caches the Game_Statistic instance found on the object in the static
        // Game_Statistic.Camera. That object must be assigned by the time Awake runs, because the
        // reset button, the units and the DPS refresh are all reached through GS.
        GS = Game_Statistic.Camera.GetComponent<Game_Statistic>();

    }
    public void BuyTalant() //покупка таланта
    {
		// Level 0 means the talent is still closed and is opened at the shared slot price (else
		// branch). Any higher level is upgraded at the talent's own TotalCost. Neither branch
		// compares Level with MaximumLevel.
		if (Father.Level >= 1)
        {
            
            // If the balance is short, the method returns having changed nothing and gives no
            // feedback.
            if (Game_Statistic.NewCrystal_Value >= Father.TotalCost)
            {
               
                
				// Level is raised before TalantActivate runs, because that method tests Level
				// against MaximumLevel, and case 13 derives its value from Level.
				Father.Level++;
				Father.Text_Level.text = "" + Father.Level;
				Father.GetComponent<Talants> ().Talant_Sprite.color = Color.white;

                // The balance is a static shared with the rest of the game. UsedCrystal rises by
                // the same amount, so the two values move in step.
                Game_Statistic.NewCrystal_Value = Game_Statistic.NewCrystal_Value - Father.TotalCost;

				Game_Statistic.UsedCrystal = Game_Statistic.UsedCrystal + Father.TotalCost;

				double crystal_cur = Game_Statistic.NewCrystal_Value;
                CrystalValue.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(Math.Ceiling(crystal_cur)));
                ObscuredPrefs.SetDouble("NewCrystal_Value", Math.Round(Game_Statistic.NewCrystal_Value));
                ObscuredPrefs.SetDouble("UsedCrystal_New", Game_Statistic.UsedCrystal);
				// The saved level key is built from the talent number, e.g. "Talant_Lvl_5" for
				// talent 5, so each talent keeps its own saved level.
				ObscuredPrefs.SetInt("Talant_Lvl_" + Father.Number, Father.Level);
				Father.CheckCost();
				TalantActivate();

				sound_crystal[CrystalNumber].audio.Play();
				// Round-robin over seven sounds: after index 6 the counter returns to 0, so the
				// eighth purchase plays the first sound again.
				if (CrystalNumber<6) {
				CrystalNumber++; } else {CrystalNumber = 0;}
				
				// Green means the remaining balance still covers another upgrade; red means it
				// does not.
				if (Game_Statistic.NewCrystal_Value >= Father.TotalCost) {
				Father.Text_Open.color = Color.green;
				} else {Father.Text_Open.color = Color.red;}
				
                // The first successful purchase of either kind unlocks talent reset. It sets and
                // saves the flag, enables the reset button's collider so it can be clicked, and
                // turns its label white. Later purchases skip this block because the flag is
                // already true.
                if (!Game_Statistic.CanResetTalants)
                {
                    Game_Statistic.CanResetTalants = true;
                    ObscuredPrefs.SetBool("CanResetTalants", true);
                    
                    GS.ResetTalantsButton.collider.enabled = true;
                    GS.Text_Reset_Talants.color = Color.white;
                    
                }
			}
		} else {
			// Opening a closed talent costs Game_Statistic.Talant_Cost_Slot, a single price shared
			// by all talents rather than Father.TotalCost.
			if (Game_Statistic.NewCrystal_Value >= Game_Statistic.Talant_Cost_Slot)
			{
				
				// Button_Buy_Mass, which leads to BuyTalants_1000, is switched on only when talent
				// 12 is opened.
				if (Father.Number==12) {
					NGUITools.SetActive(Father.Button_Buy_Mass,true);
				}
				// Any language other than "Russian" gets the English caption. After opening, the
				// talent's action button reads as an upgrade.
				if (Localization.language == "Russian") {
				Father.Text_Open.text = "Улучшить";} else {
					Father.Text_Open.text = "Upgrade";}
				
				Father.Level++;
				Father.Text_Level.text = "" + Father.Level;
				Father.GetComponent<Talants> ().Talant_Sprite.color = Color.white;
				
				Game_Statistic.NewCrystal_Value = Game_Statistic.NewCrystal_Value - Game_Statistic.Talant_Cost_Slot;
                Game_Statistic.UsedCrystal = Game_Statistic.UsedCrystal + Game_Statistic.Talant_Cost_Slot;
				double crystal_cur = Game_Statistic.NewCrystal_Value;
                CrystalValue.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(Math.Ceiling(crystal_cur)));
				// The doubling is on the value read back from Game_Statistic, and the doubled
				// price is saved under "Talant_Cost_Slot" so it survives a restart.
				Game_Statistic.Talant_Cost_Slot = Game_Statistic.Talant_Cost_Slot*2;
				ObscuredPrefs.SetInt("Talant_Cost_Slot", Game_Statistic.Talant_Cost_Slot);
				ObscuredPrefs.SetDouble("NewCrystal_Value", Math.Round(Game_Statistic.NewCrystal_Value));
				ObscuredPrefs.SetDouble("UsedCrystal_New", Game_Statistic.UsedCrystal);
				ObscuredPrefs.SetInt("Talant_Lvl_" + Father.Number, Father.Level);
				Father.CheckCost();
				// TalantActivate sees Level already raised to 1, so the effect of the first level
				// is applied in the same click that opens the talent.
				TalantActivate();

				sound_crystal[CrystalNumber].audio.Play();
				if (CrystalNumber<6) {
				CrystalNumber++; } else {CrystalNumber = 0;}
				
				
				// In this branch the colour is judged against the doubled slot price, not against
				// Father.TotalCost.
				if (Game_Statistic.NewCrystal_Value >= Game_Statistic.Talant_Cost_Slot) {
					Father.Text_Open.color = Color.green;
				} else {Father.Text_Open.color = Color.red;}

                if (!Game_Statistic.CanResetTalants)
                {
                    Game_Statistic.CanResetTalants = true;
                    ObscuredPrefs.SetBool("CanResetTalants", true);
                    GS.ResetTalantsButton.collider.enabled = true;
                    GS.Text_Reset_Talants.color = Color.white;
                    
                }
			}
		}
    }

	/// <summary>
	/// Adds 1000 levels at once for a flat 1000 crystals, whatever the talent's TotalCost is. It
	/// never calls TalantActivate. It adds 100 to Talant_12_number, the same total as 1000 single
	/// steps of case 12's 0.1. It updates Talant_12_number whatever Father.Number is.
	/// </summary>
	public void BuyTalants_1000() //покупка таланта
    {
		// There is no level-0 check here. The only condition is a balance of at least 1000.
		if (Game_Statistic.NewCrystal_Value >= 1000)
        {
			Father.Level = Father.Level + 1000;
			Father.Text_Level.text = "" + Father.Level;
			Father.GetComponent<Talants>().Talant_Sprite.color = Color.white;

			// Unlike BuyTalant, this path neither touches CanResetTalants nor enables the reset
			// button.
			Game_Statistic.NewCrystal_Value = Game_Statistic.NewCrystal_Value -1000;
			
			Game_Statistic.UsedCrystal = Game_Statistic.UsedCrystal + 1000;
			
			
			double crystal_cur = Game_Statistic.NewCrystal_Value;
                CrystalValue.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(Math.Ceiling(crystal_cur)));
			
			ObscuredPrefs.SetDouble("NewCrystal_Value", Math.Round(Game_Statistic.NewCrystal_Value));
            ObscuredPrefs.SetDouble("UsedCrystal_New", Game_Statistic.UsedCrystal);
			ObscuredPrefs.SetInt("Talant_Lvl_" + Father.Number, Father.Level);
			Father.CheckCost();
			
			sound_crystal[CrystalNumber].audio.Play();
			if (CrystalNumber<6) {
			CrystalNumber++; } else {CrystalNumber = 0;}
			
			
			// Both labels are recoloured because the balance changed. One label is for a further
			// bulk purchase at 1000, the other for a single upgrade at TotalCost.
			if (Game_Statistic.NewCrystal_Value >= 1000) {
				Father.Text_Upgrade_1000.color = Color.green;
			} else {Father.Text_Upgrade_1000.color = Color.red;}
			
			if (Game_Statistic.NewCrystal_Value >= Father.TotalCost) {
				Father.Text_Open.color = Color.green;
			} else {Father.Text_Open.color = Color.red;}
							
			Game_Statistic.Talant_12_number = Game_Statistic.Talant_12_number + 100f;
			ObscuredPrefs.SetFloat("Talant_12_number", Game_Statistic.Talant_12_number);
			
			// Each unit recomputes its damage from the new multiplier. The DPS refresh follows it,
			// so that it sees the updated unit values.
			foreach (GameObject unit in GS.AllUnits)
        	{
            	unit.GetComponent<Units>().CheckDamage();
        	}
			
			// Index 1 is read directly, so AllUnits must hold at least two entries.
			GS.DpsCheck(GS.AllUnits[1]);
			// The displayed percentage is (multiplier − 1) × 100, rounded. The rounding absorbs
			// float error: 1.1f − 1f is a hair under 0.1, yet it still rounds to 10. The "#,###0"
			// format groups thousands and always prints at least one digit.
			Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_12_number)-1f)*100)) + "%");
    		if (Father.Level != Father.MaximumLevel)
    		{
				Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)((Convert.ToSingle(Game_Statistic.Talant_12_number) + 0.1f - 1f)*100))) + "%");
    		}
			else
			{
			if (Localization.language == "Russian") {
			Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
			}
		}
    }
	
	/// <summary>
	/// Applies one level of Father's talent. It adds that talent's step to its static
	/// Game_Statistic value and saves the value under the matching "Talant_N_number" key. It
	/// refreshes any dependent display or unit values, then writes the current effect and the
	/// next-level preview. The preview is replaced by "Maximum." (or "Максимум.") only when Level
	/// equals MaximumLevel exactly.
	/// </summary>
	public void TalantActivate()
	{
		// Only numbers 1 through 26 have a case. Any other number falls through with nothing
		// applied, though BuyTalant has already charged and saved the level.
		switch (Father.Number)
        {
            case (1):
                Game_Statistic.Talant_1_number = Game_Statistic.Talant_1_number + 0.05f;
                ObscuredPrefs.SetFloat("Talant_1_number", Game_Statistic.Talant_1_number);
				// The shown value is the multiplier's excess over 1 as a percent. For example,
				// 1.05 becomes 0.05 × 100, which shows as "+5%". The next-level preview repeats
				// the sum with one more step, 1.10, shown as "+10%".
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_1_number)-1f)*100)) + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)((Convert.ToSingle(Game_Statistic.Talant_1_number) + 0.05f - 1f)*100))) + "%");
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;

            // Same layout as case 1 with a step of 0.2. The DPS of GS.Unit_1 is recomputed so that
            // the new multiplier takes effect at once.
            case (2):
                Game_Statistic.Talant_2_number = Game_Statistic.Talant_2_number + 0.2f;
                ObscuredPrefs.SetFloat("Talant_2_number", Game_Statistic.Talant_2_number);
				GS.DpsCheck(GS.Unit_1.gameObject);
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_2_number)-1f)*100)) + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)((Convert.ToSingle(Game_Statistic.Talant_2_number) + 0.2f - 1f)*100))) + "%");
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;

            case (3):
                // The step shrinks as the value grows: +0.05 below 2, +0.04 from 2 up to 2.8, then
                // +0.03. For example, 1.98 becomes 2.03, and the next step from there is 0.04.
                if (Convert.ToSingle(Game_Statistic.Talant_3_number)<2f)
                {Game_Statistic.Talant_3_number = Game_Statistic.Talant_3_number + 0.05f;}
				else if (Convert.ToSingle(Game_Statistic.Talant_3_number)<2.8)
				{Game_Statistic.Talant_3_number = Game_Statistic.Talant_3_number + 0.04f;}
				else {Game_Statistic.Talant_3_number = Game_Statistic.Talant_3_number + 0.03f;}
			  	ObscuredPrefs.SetFloat("Talant_3_number", Game_Statistic.Talant_3_number);
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_3_number)-1f)*100)) + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					// The preview uses the same brackets, tested on the value already raised by
					// this purchase. It therefore predicts exactly the step the next purchase will
					// take.
					if (Convert.ToSingle(Game_Statistic.Talant_3_number)<2f)
                {
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_3_number) + 0.05f - 1f)*100)) + "%");}
				else if (Convert.ToSingle(Game_Statistic.Talant_3_number)<2.8)
				{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_3_number) + 0.04f - 1f)*100)) + "%");}
				else {
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_3_number) + 0.03f - 1f)*100)) + "%");}
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;

            case (4):
			 	Game_Statistic.Talant_4_number = Game_Statistic.Talant_4_number + 0.2f;
			 	// The raised value is also copied into Talant4_BonusGoldIdle, so that field always
			 	// follows the stored talent value.
			 	Game_Statistic.Talant4_BonusGoldIdle = Game_Statistic.Talant_4_number;
            	ObscuredPrefs.SetFloat("Talant_4_number", Game_Statistic.Talant_4_number);
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_4_number)-1f)*100)) + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)((Convert.ToSingle(Game_Statistic.Talant_4_number) + 0.2f - 1f)*100))) + "%");
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;

            case (5):
                Game_Statistic.Talant_5_number = Game_Statistic.Talant_5_number + 0.5f;
                ObscuredPrefs.SetFloat("Talant_5_number", Game_Statistic.Talant_5_number);
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_5_number)-1f)*100)) + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)((Convert.ToSingle(Game_Statistic.Talant_5_number) + 0.5f - 1f)*100))) + "%");
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;

            case (6):
                Game_Statistic.Talant_6_number = Game_Statistic.Talant_6_number + 0.25f;
                ObscuredPrefs.SetFloat("Talant_6_number", Game_Statistic.Talant_6_number);
				// Unlike the multiplier cases, this prints the stored value itself as the
				// percentage, with no minus-one-times-100 step and no rounding. Each level adds
				// 0.25 to that figure.
				Father.Text_CurrentLevelPercent.text = ("+" + Game_Statistic.Talant_6_number + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + (Convert.ToSingle(Game_Statistic.Talant_6_number) + 0.25f) + "%");
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;

            case (7):
                // The value is a plain count of seconds, shown as is and raised by 5 per level. In
                // both languages the preview adds another 5.
                Game_Statistic.Talant_7_number = Game_Statistic.Talant_7_number + 5f;
                ObscuredPrefs.SetFloat("Talant_7_number", Game_Statistic.Talant_7_number);
				if (Localization.language == "Russian") {
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_7_number) + " секунд.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text =("+" + string.Format("{0:#,###0}", Convert.ToSingle(Game_Statistic.Talant_7_number) + 5f) + " секунд.");
    			}
				else
				{
				Father.Text_NextLevelPercent.text = "Максимум.";}
				} else {
					Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_7_number) + " seconds.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", (Convert.ToSingle(Game_Statistic.Talant_7_number) + 5f)) + " seconds.");
    			}
				else
				{Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;

            case (8):
                Game_Statistic.Talant_8_number = Game_Statistic.Talant_8_number + 2f;
                ObscuredPrefs.SetFloat("Talant_8_number", Game_Statistic.Talant_8_number);

                // Only units with BlessLevel above zero redraw their bless view; the rest are left
                // alone.
                foreach (GameObject unit in GS.AllUnits)
                {
                    if (unit.GetComponent<Units>().BlessLevel > 0)
                    {
                        unit.GetComponent<Units>().ChangeBlessView();
                    }
                }
				// The value is read directly as a percentage, +2 per level, not as a multiplier
				// over 1.
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_8_number) + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", (Convert.ToSingle(Game_Statistic.Talant_8_number) + 2f)) + "%");
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;

            case (9):
                // This multiplier shrinks by 0.02 per level, so its shown percent is negative.
                Game_Statistic.Talant_9_number = Game_Statistic.Talant_9_number - 0.02f;
                ObscuredPrefs.SetFloat("Talant_9_number", Game_Statistic.Talant_9_number);
				// No "+" is prepended, because the negative number carries its own sign. For
				// example, 0.98 gives (0.98 − 1) × 100, which shows as "-2%", and the preview
				// shows "-4%".
				Father.Text_CurrentLevelPercent.text = Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_9_number)-1f)*100) + "%";
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = Math.Round((double)((Convert.ToSingle(Game_Statistic.Talant_9_number) - 0.02f - 1f)*100)) + "%";
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;

            case (10):
                Game_Statistic.Talant_10_number = Game_Statistic.Talant_10_number + 0.2f;
                ObscuredPrefs.SetFloat("Talant_10_number", Game_Statistic.Talant_10_number);
                // The raised value is also copied into Game_Statistic.Chanse_treasure, which
                // tracks the talent.
                Game_Statistic.Chanse_treasure = Game_Statistic.Talant_10_number;
				// The "0.#" format keeps at most one decimal and always prints the whole part.
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:0.#}", (float)Game_Statistic.Talant_10_number) + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:0.#}", (Convert.ToSingle(Game_Statistic.Talant_10_number) + 0.2f)) + "%");
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;

            case (11):
                Game_Statistic.Talant_11_number = Game_Statistic.Talant_11_number + 0.2f;
                // The idle DPS bonus and the DPS refresh are updated only while Talant_idle_dps is
                // set. Otherwise only the stored value and the labels change.
                if (Game_Statistic.Talant_idle_dps)
                {
                    Game_Statistic.Talant_11_BonusDPSIdle = Game_Statistic.Talant_11_number;
                    GS.DpsCheck(GS.AllUnits[1]);
                }
                ObscuredPrefs.SetFloat("Talant_11_number", Game_Statistic.Talant_11_number);
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_11_number)-1f)*100)) + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)((Convert.ToSingle(Game_Statistic.Talant_11_number) + 0.2f - 1f)*100))) + "%");
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;

            case (12):
                Game_Statistic.Talant_12_number = Game_Statistic.Talant_12_number + 0.1f;
                ObscuredPrefs.SetFloat("Talant_12_number", Game_Statistic.Talant_12_number);

                foreach (GameObject unit in GS.AllUnits)
                {
                    unit.GetComponent<Units>().CheckDamage();
                }
				GS.DpsCheck(GS.AllUnits[1]);
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_12_number)-1f)*100)) + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)((Convert.ToSingle(Game_Statistic.Talant_12_number) + 0.1f - 1f)*100))) + "%");
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;

            case (13):
                // The value is set, not added to: 512 × 5^(Level − 1). Level 1 gives 512 and Level
                // 3 gives 512 × 25 = 12,800. In int it fits only up to Level 10, which gives
                // 1,000,000,000.
                int gold_07_count = 512;
                for (int i = 1; i < Father.Level; i++)
                {
                    gold_07_count = gold_07_count * 5;
                }
                Game_Statistic.Talant_13_number = gold_07_count;
                ObscuredPrefs.SetFloat("Talant_13_number", Game_Statistic.Talant_13_number);
				if (Localization.language == "Russian") {
				Father.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", (int)Game_Statistic.Talant_13_number) + " золота.";
    			if (Father.Level != Father.MaximumLevel)
    			{
					// The preview multiplies the current amount by 5, which is the same factor the
					// loop applies for one more level.
					Father.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", ((int)Game_Statistic.Talant_13_number) * 5) + " золота.";
    			}
				else
				{Father.Text_NextLevelPercent.text = "Максимум.";}
				} else {
					Father.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}", (int)Game_Statistic.Talant_13_number) + " gold.";
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}", ((int)Game_Statistic.Talant_13_number) * 5) + " gold.";
    			}
				else
				{Father.Text_NextLevelPercent.text = "Maximum.";}
					}
            break;

           case (14):
                // Each level lowers this value by 1. Control.BuyTalant14 on the camera object is
                // then called to act on the new value.
                Game_Statistic.Talant_14_number = Game_Statistic.Talant_14_number - 1f;
                ObscuredPrefs.SetFloat("Talant_14_number", Game_Statistic.Talant_14_number);
                Game_Statistic.Camera.GetComponent<Control>().BuyTalant14();
				if (Localization.language == "Russian") {
				// The label shows the value minus 10. For example, a stored 9 shows as "-1" and
				// the preview shows "-2".
				Father.Text_CurrentLevelPercent.text = (Convert.ToSingle(Game_Statistic.Talant_14_number) - 10f + " монстров.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = (Convert.ToSingle(Game_Statistic.Talant_14_number) - 1f - 10f + " монстров.");
    			}
				else
				{Father.Text_NextLevelPercent.text = "Максимум.";}
				} else {
					Father.Text_CurrentLevelPercent.text = (Convert.ToSingle(Game_Statistic.Talant_14_number) - 10f + " monsters.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = (Convert.ToSingle(Game_Statistic.Talant_14_number) - 1f - 10f + " monsters.");
    			}
				else
				{Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;

            case (15):
                Game_Statistic.Talant_15_number = Game_Statistic.Talant_15_number - 0.02f;
                ObscuredPrefs.SetFloat("Talant_15_number", Game_Statistic.Talant_15_number);
				
				
				// Each unit's price label is recomputed as its base Cost times the new multiplier.
				// For example, Cost 1000 at 0.96 shows 960 before DoubleToText formatting.
				foreach (GameObject unit in GS.AllUnits)
       			 {
            	unit.GetComponent<Units>().Text_Cost.text = DoubleToText.CheckNumber(unit.GetComponent<Units>().Cost * Game_Statistic.Talant_15_number);
        		 }

				// GS.Unit_1 gets the same relabelling as the units in AllUnits.
				GS.Unit_1.GetComponent<Units>().Text_Cost.text = DoubleToText.CheckNumber(GS.Unit_1.GetComponent<Units>().Cost * Game_Statistic.Talant_15_number);
				
				// Like case 9, this shows a negative percent with no "+". For example, 0.98 shows
				// as "-2%".
				Father.Text_CurrentLevelPercent.text = (Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_15_number)-1f)*100) + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = (Math.Round((double)((Convert.ToSingle(Game_Statistic.Talant_15_number) - 0.02f - 1f)*100)) + "%");
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;

            case (16):
                Game_Statistic.Talant_16_number = Game_Statistic.Talant_16_number + 0.15f;
                ObscuredPrefs.SetFloat("Talant_16_number", Game_Statistic.Talant_16_number);
				
				// The stats panel shows crit damage as CritDamage times this multiplier, with an
				// "x" prefix. For example, CritDamage 2 at 1.15 gives 2.3, which the "#,###0"
				// format rounds to "x2".
				GS.Stat_CritDamage.text = "x" + string.Format("{0:#,###0}", Game_Statistic.CritDamage * Game_Statistic.Talant_16_number);
				
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_16_number)-1f)*100)) + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)((Convert.ToSingle(Game_Statistic.Talant_16_number) + 0.15f - 1f)*100))) + "%");
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;
			
			
			case (17):
                Game_Statistic.Talant_17_number = Game_Statistic.Talant_17_number + 1f;
                ObscuredPrefs.SetFloat("Talant_17_number", Game_Statistic.Talant_17_number);
				// The value is a percentage in its own right, raised by 1 per level and shown
				// unscaled.
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_17_number) + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", (Convert.ToSingle(Game_Statistic.Talant_17_number) + 1f)) + "%");
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;
			
			case (18):
				// Shrinks by 0.05 per level and is shown the same way as cases 9 and 15. For
				// example, 0.95 shows as "-5%".
				Game_Statistic.Talant_18_number = Game_Statistic.Talant_18_number - 0.05f;
                ObscuredPrefs.SetFloat("Talant_18_number", Game_Statistic.Talant_18_number);
				Father.Text_CurrentLevelPercent.text = (Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_18_number)-1f)*100) + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = (Math.Round((double)((Convert.ToSingle(Game_Statistic.Talant_18_number) - 0.05f - 1f)*100)) + "%");
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;
			
			case (19):
				// Cases 19 through 24 share this pattern: +2 seconds per level, shown as the raw
				// count with a language-specific unit word.
				Game_Statistic.Talant_19_number = Game_Statistic.Talant_19_number + 2f;
                ObscuredPrefs.SetFloat("Talant_19_number", Game_Statistic.Talant_19_number);
				if (Localization.language == "Russian") {
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_19_number) + " секунд.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text =("+" + string.Format("{0:#,###0}", Convert.ToSingle(Game_Statistic.Talant_19_number) + 2f) + " секунд.");
    			}
				else
				{
				Father.Text_NextLevelPercent.text = "Максимум.";}
				} else {
					Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_19_number) + " seconds.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", (Convert.ToSingle(Game_Statistic.Talant_19_number) + 2f)) + " seconds.");
    			}
				else
				{Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;
			
			case (20):
				Game_Statistic.Talant_20_number = Game_Statistic.Talant_20_number + 2f;
                ObscuredPrefs.SetFloat("Talant_20_number", Game_Statistic.Talant_20_number);
				if (Localization.language == "Russian") {
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_20_number) + " секунд.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text =("+" + string.Format("{0:#,###0}", Convert.ToSingle(Game_Statistic.Talant_20_number) + 2f) + " секунд.");
    			}
				else
				{
				Father.Text_NextLevelPercent.text = "Максимум.";}
				} else {
					Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_20_number) + " seconds.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", (Convert.ToSingle(Game_Statistic.Talant_20_number) + 2f)) + " seconds.");
    			}
				else
				{Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;
			
			case (21):
				Game_Statistic.Talant_21_number = Game_Statistic.Talant_21_number + 2f;
                ObscuredPrefs.SetFloat("Talant_21_number", Game_Statistic.Talant_21_number);
				if (Localization.language == "Russian") {
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_21_number) + " секунд.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text =("+" + string.Format("{0:#,###0}", Convert.ToSingle(Game_Statistic.Talant_21_number) + 2f) + " секунд.");
    			}
				else
				{
				Father.Text_NextLevelPercent.text = "Максимум.";}
				} else {
					Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_21_number) + " seconds.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", (Convert.ToSingle(Game_Statistic.Talant_21_number) + 2f)) + " seconds.");
    			}
				else
				{Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;
			
			case (22):
				Game_Statistic.Talant_22_number = Game_Statistic.Talant_22_number + 2f;
                ObscuredPrefs.SetFloat("Talant_22_number", Game_Statistic.Talant_22_number);
				if (Localization.language == "Russian") {
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_22_number) + " секунд.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text =("+" + string.Format("{0:#,###0}", Convert.ToSingle(Game_Statistic.Talant_22_number) + 2f) + " секунд.");
    			}
				else
				{
				Father.Text_NextLevelPercent.text = "Максимум.";}
				} else {
					Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_22_number) + " seconds.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", (Convert.ToSingle(Game_Statistic.Talant_22_number) + 2f)) + " seconds.");
    			}
				else
				{Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;
			
			case (23):
				Game_Statistic.Talant_23_number = Game_Statistic.Talant_23_number + 2f;
                ObscuredPrefs.SetFloat("Talant_23_number", Game_Statistic.Talant_23_number);
				if (Localization.language == "Russian") {
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_23_number) + " секунд.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text =("+" + string.Format("{0:#,###0}", Convert.ToSingle(Game_Statistic.Talant_23_number) + 2f) + " секунд.");
    			}
				else
				{
				Father.Text_NextLevelPercent.text = "Максимум.";}
				} else {
					Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_23_number) + " seconds.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", (Convert.ToSingle(Game_Statistic.Talant_23_number) + 2f)) + " seconds.");
    			}
				else
				{Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;
			
			case (24):
				Game_Statistic.Talant_24_number = Game_Statistic.Talant_24_number + 2f;
                ObscuredPrefs.SetFloat("Talant_24_number", Game_Statistic.Talant_24_number);
				if (Localization.language == "Russian") {
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_24_number) + " секунд.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text =("+" + string.Format("{0:#,###0}", Convert.ToSingle(Game_Statistic.Talant_24_number) + 2f) + " секунд.");
    			}
				else
				{
				Father.Text_NextLevelPercent.text = "Максимум.";}
				} else {
					Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Game_Statistic.Talant_24_number) + " seconds.");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", (Convert.ToSingle(Game_Statistic.Talant_24_number) + 2f)) + " seconds.");
    			}
				else
				{Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;
			
			case (25):
				// Same multiplier display as case 1, with a step of 0.3. For example, 1.3 shows as
				// "+30%".
				Game_Statistic.Talant_25_number = Game_Statistic.Talant_25_number + 0.3f;
                ObscuredPrefs.SetFloat("Talant_25_number", Game_Statistic.Talant_25_number);
				Father.Text_CurrentLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)(Convert.ToSingle(Game_Statistic.Talant_25_number)-1f)*100)) + "%");
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = ("+" + string.Format("{0:#,###0}", Math.Round((double)((Convert.ToSingle(Game_Statistic.Talant_25_number) + 0.3f - 1f)*100))) + "%");
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;
			
			case (26):
				// The value is a fraction shown times 100. It rises by 0.0001 per level, which is
				// 0.01 percentage points.
				Game_Statistic.Talant_26_number = Game_Statistic.Talant_26_number + 0.0001f;
				// Buying this talent also sets and saves Talant_Combo_Buy, so that flag stays true
				// after any purchase of talent 26.
				ObscuredPrefs.SetBool("Talant_Combo_Buy", true);
				Game_Statistic.Talant_Combo_Buy = true;
                ObscuredPrefs.SetFloat("Talant_26_number", Game_Statistic.Talant_26_number);
				// "#0.##" keeps at most two decimals, so 0.0001 × 100 shows as "+0.01%" and 0.0003
				// × 100 as "+0.03%". Smaller fractions would round away.
				Father.Text_CurrentLevelPercent.text = "+" + string.Format("{0:#0.##}", Convert.ToSingle(Game_Statistic.Talant_26_number)*100)+ "%";
    			if (Father.Level != Father.MaximumLevel)
    			{
					Father.Text_NextLevelPercent.text = "+" + string.Format("{0:#0.##}", (Convert.ToSingle(Game_Statistic.Talant_26_number) + 0.0001f)*100)+ "%";
    			}
				else
				{
				if (Localization.language == "Russian") {
				Father.Text_NextLevelPercent.text = "Максимум.";} else {Father.Text_NextLevelPercent.text = "Maximum.";}
				}
            break;
		}
	}
}
