/*
 * Runs a weapon enchant screen where the player spends lottery tickets for a timed roll that
 * either raises the enchant level by one or resets it to zero. Level and ticket counts are static
 * ObscuredInt values saved with ObscuredPrefs, each with a mirror copy that Update keeps equal by
 * lowering whichever is higher. An Enchant_ button method charges tickets, sets Selected_Chance
 * and starts the slider. Update drains the slider, rolls, saves the result and refreshes labels,
 * unit damage and hit sprites. Level 21 is the cap, after which enchant controls hide and Exchange
 * is offered.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Advertisements;

public class Enchante_Table : MonoBehaviour {

	/// <summary>
	/// Current enchant level, 0 to 21; it indexes every Table_Bonus_ array, so each array needs at
	/// least 22 entries.
	/// </summary>
	public static ObscuredInt Enchant_Level_Weapon;
	/// <summary>
	/// Mirror of Enchant_Level_Weapon; both are changed and saved together, and Update lowers the
	/// higher one to match the other.
	/// </summary>
	public static ObscuredInt Enchant_Level_Weapon_Copy;
	public static ObscuredInt Lottery_Bilet;
	/// <summary>
	/// Mirror of Lottery_Bilet, kept equal to it in the same way as the level copy.
	/// </summary>
	public static ObscuredInt Copy_Lottery_Bilet;			
	/// <summary>
	/// Ticket price for the 80% roll, recomputed as level minus one, so level 5 costs 4.
	/// </summary>
	public static ObscuredInt Cost_80;
	/// <summary>
	/// Ticket price for the guaranteed roll, level times ten, so level 5 costs 50.
	/// </summary>
	public static ObscuredInt Cost_100;
	/// <summary>
	/// Success threshold compared against a roll of 0 to 100 inclusive; 66 succeeds on 66 of 101
	/// outcomes, 80 on 80, and 150 always.
	/// </summary>
	public static ObscuredInt Selected_Chance;						
	public static ObscuredInt Max_Enchant;

	public ObscuredInt[] Table_Bonus_Damage;
	public ObscuredInt[] Table_Bonus_Dps;
	public ObscuredInt[] Table_Bonus_Money;
	public ObscuredInt[] Table_Bonus_TimeSkill;
	public ObscuredInt[] Table_Bonus_Critical;

	public UILabel Text_Loterry_Bilet;
	public UILabel Text_Enchant_Level;
	public UILabel Text_Cost_80;
	public UILabel Text_Level_Enchant_Current;
	public UILabel Text_Level_Enchant_Next;
	public UILabel Text_Chance_Normal;
	public UILabel Text_Bonus_1_Click_Damage;
	public UILabel Text_Bonus_2_Dps;
	public UILabel Text_Bonus_3_Money;
	public UILabel Text_Bonus_4_Time;
	public UILabel Text_Bonus_5_Critical;	
	public UILabel Text_Next_Bonus_1_Click_Damage;
	public UILabel Text_Next_Bonus_2_Dps;
	public UILabel Text_Next_Bonus_3_Money;
	public UILabel Text_Next_Bonus_4_Time;
	public UILabel Text_Next_Bonus_5_Critical;
	public UILabel Text_Cost_Coupon_1;
	public UILabel Text_Cost_Coupon_2;
	public UILabel Text_Cost_Coupon_3;
	public UILabel Text_Cost_Coupon_4;
	public UILabel Text_Cost_Coupon_5;	 	
	public UILabel Text_Cost_100;

	/// <summary>
	/// Last instance to run Awake, shared as a static handle.
	/// </summary>
	public static Enchante_Table Et;
	/// <summary>
	/// True while a roll is pending; Update only drains the slider and resolves the roll while this
	/// is set.
	/// </summary>
	public static ObscuredBool isEnchanted;	
	public UISlider Slider_Enchant;
	public GameObject Button_Close;
	public GameObject Block_Enchant;
	public GameObject Button_Enchant_Normal;
	public GameObject Button_Enchant_Best;
	public GameObject Button_Enchant_100;	
	public GameObject Panel_Enchant;		
	public GameObject Panel_BuyLottery;	
	public GameObject Panel_Info;	
	public GameObject Button_Exchange;		
	public GameObject Button_Free_Coupon;	
	public GameObject Button_Info;	
	public GameObject Button_Buy;	
	public Color defaultButtonColor;
	public Color normalButtonColor;
	public AudioClip Succes;
	public AudioClip Fail;						
	public ParticleEmitter SuccesEnchantParticle;
	public Camera Camera_Effect_Succes;	
	public UISprite hit_preview;
	public UISprite[] allHits;

	/// <summary>
	/// Loads saved state, prices and labels, then applies the visibility rules for low levels and
	/// the level 21 cap.
	/// </summary>
	void Awake ()
	{
		Et = this;
		Enchant_Level_Weapon = ObscuredPrefs.GetInt("Enchant_Level_Weapon", 0);
		Enchant_Level_Weapon_Copy = ObscuredPrefs.GetInt("Enchant_Level_Weapon_Copy", 0);
		Max_Enchant = ObscuredPrefs.GetInt("Max_Enchant", 0);		
		Lottery_Bilet = ObscuredPrefs.GetInt("Lottery_Bilet", 0);
		Copy_Lottery_Bilet = ObscuredPrefs.GetInt("Copy_Lottery_Bilet", 0);	
		Text_Loterry_Bilet.text = string.Empty + Lottery_Bilet;
		// Below level 3 the normal roll always succeeds, so only the normal button is offered.
		if(Enchant_Level_Weapon < 3)
		{
			Text_Chance_Normal.text = Localization.Get("chance100");
			NGUITools.SetActive(Button_Enchant_Best, false);
			NGUITools.SetActive(Button_Enchant_100, false);

		}else{
			Text_Chance_Normal.text = Localization.Get("chance66");
		}
		Cost_80 = Enchant_Level_Weapon - 1;
		Text_Cost_80.text = string.Empty + Cost_80;
		Cost_100 = Enchant_Level_Weapon * 10;
		Text_Cost_100.text = string.Empty + Cost_100;		
		Text_Level_Enchant_Current.text = Enchant_Level_Weapon + Localization.Get("lvlEnchant");
		Text_Level_Enchant_Next.text = (Enchant_Level_Weapon + 1) + Localization.Get("lvlEnchant");
		ShowTextEnchant();	  	 
		
		// At the cap, enchanting is replaced by the exchange button and the next-level label is
		// hidden.
		if(Enchant_Level_Weapon == 21 )
		{
			NGUITools.SetActive(Text_Level_Enchant_Next.gameObject, false);
			NGUITools.SetActive(Button_Enchant_Normal, false);
			NGUITools.SetActive(Button_Enchant_Best, false);
			NGUITools.SetActive(Button_Enchant_100, false);
			NGUITools.SetActive(Slider_Enchant.gameObject, false);
			NGUITools.SetActive(Button_Exchange, true);		
		}
	
		// Hit sprites are looked up by name, so an atlas entry "light_N" must exist for every
		// level from 0 to 21.
		hit_preview.spriteName = "light_" + Enchant_Level_Weapon;						
		hit_preview.MarkAsChanged();

		foreach(UISprite sprites in allHits)
		{
			sprites.spriteName = "light_" + Enchant_Level_Weapon;
			sprites.MarkAsChanged();
		}
	}
	/// <summary>
	/// Each frame reconciles the mirrored counters, then advances any pending enchant roll.
	/// </summary>
	void Update ()
	{
		#region Slider & Check lottery bilet

		// Whichever of the pair is larger is lowered, so an increase that skips the copy is undone
		// on the next frame.
		if(Lottery_Bilet != Copy_Lottery_Bilet)
		{
			if(Lottery_Bilet>Copy_Lottery_Bilet)
			{
				Lottery_Bilet = Copy_Lottery_Bilet;
			}else if(Copy_Lottery_Bilet>Lottery_Bilet)
			{
				Copy_Lottery_Bilet = Lottery_Bilet;
			}
			Text_Loterry_Bilet.text = string.Empty + Lottery_Bilet;
		}
		if(Enchant_Level_Weapon != Enchant_Level_Weapon_Copy)
		{
			if(Enchant_Level_Weapon>Enchant_Level_Weapon_Copy)
			{
				Enchant_Level_Weapon = Enchant_Level_Weapon_Copy;
			}else if(Enchant_Level_Weapon_Copy>Enchant_Level_Weapon)
			{
				Enchant_Level_Weapon_Copy = Enchant_Level_Weapon;
			}			 
			Text_Level_Enchant_Current.text = Enchant_Level_Weapon + Localization.Get("lvlEnchant");
			Text_Level_Enchant_Next.text = (Enchant_Level_Weapon + 1) + Localization.Get("lvlEnchant");
		}
		if(isEnchanted)
		{
		
			// The slider starts at 1 and loses 0.55 per second, so the roll fires about 1.8
			// seconds after an enchant starts.
			if(Slider_Enchant.value > 0)
			{			
				Slider_Enchant.value -= 0.55f * Time.deltaTime;
			}else{
				// Random.Range with int arguments excludes the upper bound, giving 0 to 100.
				ObscuredInt random_number = UnityEngine.Random.Range(0,101);
				if(random_number < Selected_Chance)
				{
					// Cancelling first restarts the two-second effect timer, so an earlier pending
					// HideCamera cannot cut a new success effect short.
					CancelInvoke("HideCamera");
					Camera_Effect_Succes.enabled = true;
					Invoke ("HideCamera",2f);		
					SuccesEnchantParticle.gameObject.layer = LayerMask.NameToLayer("EffectBless");
					SuccesEnchantParticle.enabled = true;
					NGUITools.SetActive(SuccesEnchantParticle.gameObject, true);	
					GetComponent<AudioSource>().clip = Succes;
					GetComponent<AudioSource>().Play();
					// Success: both mirrored levels rise together and are saved together, so the
					// reconciliation in Update leaves them alone.
					Enchant_Level_Weapon++;
					Enchant_Level_Weapon_Copy++;
					ObscuredPrefs.SetInt("Enchant_Level_Weapon", Enchant_Level_Weapon);	
					ObscuredPrefs.SetInt("Enchant_Level_Weapon_Copy", Enchant_Level_Weapon_Copy);
					// Reaching level 3 unlocks the paid buttons and switches the normal chance
					// label.
					if(Enchant_Level_Weapon >= 3)
					{
						Text_Chance_Normal.text = Localization.Get("chance66");
						NGUITools.SetActive(Button_Enchant_Best, true);
						NGUITools.SetActive(Button_Enchant_100, true);
					}else{
						Text_Chance_Normal.text = Localization.Get("chance100");
					}
					// Max_Enchant records the highest level ever reached; it is not lowered on
					// failure.
					if(Enchant_Level_Weapon > Max_Enchant)
					{
						 Max_Enchant = Enchant_Level_Weapon;
						 ObscuredPrefs.SetInt("Max_Enchant", Max_Enchant);
					}		
					
				}else{
					GetComponent<AudioSource>().clip = Fail;
					GetComponent<AudioSource>().Play();
					// Failure resets the level to zero, hides the paid buttons and restores the
					// guaranteed chance label.
					Enchant_Level_Weapon = 0;
					Enchant_Level_Weapon_Copy = 0;
					ObscuredPrefs.SetInt("Enchant_Level_Weapon", 0);	
					ObscuredPrefs.SetInt("Enchant_Level_Weapon_Copy", 0);
					NGUITools.SetActive(Button_Enchant_Best, false);
					NGUITools.SetActive(Button_Enchant_100, false);
					Text_Chance_Normal.text = Localization.Get("chance100");					
				}				
				Text_Level_Enchant_Current.text = Enchant_Level_Weapon + Localization.Get("lvlEnchant");
				Text_Level_Enchant_Next.text = (Enchant_Level_Weapon + 1) + Localization.Get("lvlEnchant");

				// Clearing the flag and hiding Block_Enchant ends the roll, and the grey tint set
				// by the Enchant_ methods is replaced with the two saved colours.
				isEnchanted = false;
				NGUITools.SetActive(Block_Enchant, false);
				Button_Enchant_Normal.GetComponent<UISprite>().color = defaultButtonColor;
				Button_Enchant_Best.GetComponent<UISprite>().color = defaultButtonColor;
				Button_Enchant_100.GetComponent<UISprite>().color = defaultButtonColor;
				Button_Close.GetComponent<UISprite>().color = normalButtonColor;
				Button_Info.GetComponent<UISprite>().color = normalButtonColor;
				Button_Buy.GetComponent<UISprite>().color = normalButtonColor;
				
				// Prices are recomputed from the new level; after a failure to level 0, Cost_80
				// becomes -1.
				Cost_80 = Enchant_Level_Weapon - 1;
				Text_Cost_80.text = string.Empty + Cost_80;
				Cost_100 = Enchant_Level_Weapon * 10;
				Text_Cost_100.text = string.Empty + Cost_100;

				ShowTextEnchant();	
				
				// Units recompute damage from the new level, and the DPS check reads AllUnits[1],
				// so that list needs at least two entries.
				foreach (GameObject unit in Game_Statistic.GS.AllUnits) 
				{
					unit.GetComponent<Units>().CheckDamage();
				}
				Game_Statistic.GS.DpsCheck(Game_Statistic.GS.AllUnits[1]);
				// Displayed crit chance is the base chance plus the critical bonus for the new
				// level.
				Game_Statistic.GS.Stat_ChanceCrit.text =  Game_Statistic.ChanceCrit + Table_Bonus_Critical[Enchant_Level_Weapon] + "%";
				if(Enchant_Level_Weapon == 21 )
				{
					NGUITools.SetActive(Text_Level_Enchant_Next.gameObject, false);
					NGUITools.SetActive(Button_Enchant_Normal, false);
					NGUITools.SetActive(Button_Enchant_Best, false);
					NGUITools.SetActive(Button_Enchant_100, false);
					NGUITools.SetActive(Slider_Enchant.gameObject, false);
					NGUITools.SetActive(Button_Exchange, true);		
				}
				hit_preview.spriteName = "light_" + Enchant_Level_Weapon;						
				hit_preview.MarkAsChanged();
				
				foreach(UISprite sprites in allHits)
				{
					sprites.spriteName = "light_" + Enchant_Level_Weapon;
					sprites.MarkAsChanged();
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Turns off the success camera and particles; scheduled two seconds after a successful roll.
	/// </summary>
	public void HideCamera()
	{

		Camera_Effect_Succes.enabled = false;			
		SuccesEnchantParticle.enabled = false;
		NGUITools.SetActive(SuccesEnchantParticle.gameObject, false);

	}

	/// <summary>
	/// Costs one ticket; below level 3 the chance is 150, which always succeeds, otherwise 66. Does
	/// nothing without a ticket or at the cap.
	/// </summary>
	public void Enchant_Normal()
	{
		if(Lottery_Bilet >= 1 && Enchant_Level_Weapon < 21)
		{
			if(Enchant_Level_Weapon < 3)
			{
				Text_Chance_Normal.text = Localization.Get("chance100");			
				Selected_Chance = 150;
			}else{			
				Selected_Chance = 66;
			}
			// Refilling the slider and setting isEnchanted hands the roll to Update; the ticket is
			// spent before the outcome is known.
			Slider_Enchant.value = 1;
			isEnchanted = true;
			Lottery_Bilet--;
			Copy_Lottery_Bilet--;
			ObscuredPrefs.SetInt("Lottery_Bilet", Lottery_Bilet);	
			ObscuredPrefs.SetInt("Copy_Lottery_Bilet", Copy_Lottery_Bilet);
			Text_Loterry_Bilet.text = string.Empty + Lottery_Bilet;
			NGUITools.SetActive(Block_Enchant, true);
			Button_Enchant_Normal.GetComponent<UISprite>().color = Color.gray;
			Button_Enchant_Best.GetComponent<UISprite>().color = Color.gray;
			Button_Enchant_100.GetComponent<UISprite>().color = Color.gray;	
			Button_Close.GetComponent<UISprite>().color = Color.gray;
			Button_Info.GetComponent<UISprite>().color = Color.gray;
			Button_Buy.GetComponent<UISprite>().color = Color.gray;
			
		}	
	}
	/// <summary>
	/// Costs Cost_80 tickets for an 80 chance; for example, at level 4 it takes 3 tickets and
	/// succeeds on rolls 0 to 79.
	/// </summary>
	public void Enchant_Best()
	{
		if(Lottery_Bilet >= Cost_80 && Enchant_Level_Weapon < 21)
		{
			Selected_Chance = 80;
			Slider_Enchant.value = 1;
			isEnchanted = true;
			Lottery_Bilet -= Cost_80;
			Copy_Lottery_Bilet -= Cost_80;
			ObscuredPrefs.SetInt("Lottery_Bilet", Lottery_Bilet);
			ObscuredPrefs.SetInt("Copy_Lottery_Bilet", Copy_Lottery_Bilet);
			Text_Loterry_Bilet.text = string.Empty + Lottery_Bilet;
			NGUITools.SetActive(Block_Enchant, true);	
			Button_Enchant_Normal.GetComponent<UISprite>().color = Color.gray;
			Button_Enchant_Best.GetComponent<UISprite>().color = Color.gray;
			Button_Enchant_100.GetComponent<UISprite>().color = Color.gray;		
			Button_Close.GetComponent<UISprite>().color = Color.gray;
			Button_Info.GetComponent<UISprite>().color = Color.gray;
			Button_Buy.GetComponent<UISprite>().color = Color.gray;
		}		
	}
	/// <summary>
	/// Costs Cost_100 tickets for a chance of 150, which exceeds every possible roll and so always
	/// succeeds.
	/// </summary>
	public void Enchant_100()
	{
		if(Lottery_Bilet >= Cost_100 && Enchant_Level_Weapon < 21)
		{
			Selected_Chance = 150;
			Slider_Enchant.value = 1;
			isEnchanted = true;
			Lottery_Bilet -= Cost_100;
			Copy_Lottery_Bilet -= Cost_100;
			ObscuredPrefs.SetInt("Lottery_Bilet", Lottery_Bilet);
			ObscuredPrefs.SetInt("Copy_Lottery_Bilet", Copy_Lottery_Bilet);
			Text_Loterry_Bilet.text = string.Empty + Lottery_Bilet;
			NGUITools.SetActive(Block_Enchant, true);		
			Button_Enchant_Normal.GetComponent<UISprite>().color = Color.gray;
			Button_Enchant_Best.GetComponent<UISprite>().color = Color.gray;
			Button_Enchant_100.GetComponent<UISprite>().color = Color.gray;	
			Button_Close.GetComponent<UISprite>().color = Color.gray;
			Button_Info.GetComponent<UISprite>().color = Color.gray;
			Button_Buy.GetComponent<UISprite>().color = Color.gray;
		}		
	}

	/// <summary>
	/// Moves every ticket into the crystal total at a rate of one crystal per ticket, then zeroes
	/// both ticket counters and saves crystals and tickets.
	/// </summary>
	public void Exchange()
	{					
		Game_Statistic.NewCrystal_Value += Lottery_Bilet;
		// Both counters are zeroed together so the reconciliation in Update does not alter them.
		Lottery_Bilet = Copy_Lottery_Bilet = 0;
		ObscuredPrefs.SetDouble("NewCrystal_Value", Game_Statistic.NewCrystal_Value);
		double NewCrystal_Convert = Game_Statistic.NewCrystal_Value;
		// The crystal total is rounded up and passed through DoubleToText.CheckNumber before
		// thousands-separated formatting.
		Game_Statistic.GS.Text_Crystal.text = string.Empty + string.Format("{0:#,###0}", DoubleToText.CheckNumber(Math.Ceiling(NewCrystal_Convert)));		
		ObscuredPrefs.SetInt("Lottery_Bilet", Lottery_Bilet);	
		ObscuredPrefs.SetInt("Copy_Lottery_Bilet", Copy_Lottery_Bilet);
		Text_Loterry_Bilet.text = string.Empty + Lottery_Bilet;		
	}

	/// <summary>
	/// Fills the current and next bonus labels for the five bonus kinds, showing "-" where a table
	/// entry is zero.
	/// </summary>
	public void ShowTextEnchant()
	{
		if(Table_Bonus_Damage[Enchant_Level_Weapon] == 0)
		{
			Text_Bonus_1_Click_Damage.text = "-";
		}else{
			Text_Bonus_1_Click_Damage.text = Localization.Get("enchant_text_1") + Table_Bonus_Damage[Enchant_Level_Weapon] + "%";
		}
		// Next-level labels are skipped at the cap, so index level+1 is read only up to 21 and
		// never beyond.
		if(Enchant_Level_Weapon<21)
		{
			if(Table_Bonus_Damage[Enchant_Level_Weapon+1] == 0)
			{
				Text_Next_Bonus_1_Click_Damage.text = "-";
			}else{
				Text_Next_Bonus_1_Click_Damage.text = Localization.Get("enchant_text_1") + Table_Bonus_Damage[Enchant_Level_Weapon+1] + "%";
			}
		}
		if(Table_Bonus_Dps[Enchant_Level_Weapon] == 0)
		{
			Text_Bonus_2_Dps.text = "-";
		}else{
			Text_Bonus_2_Dps.text = Localization.Get("enchant_text_2") + Table_Bonus_Dps[Enchant_Level_Weapon] + "%";
		}	
		if(Enchant_Level_Weapon<21)
		{
			if(Table_Bonus_Dps[Enchant_Level_Weapon+1] == 0)
			{
				Text_Next_Bonus_2_Dps.text = "-";
			}else{
				Text_Next_Bonus_2_Dps.text = Localization.Get("enchant_text_2") + Table_Bonus_Dps[Enchant_Level_Weapon+1] + "%";
			}
		}
		if(Table_Bonus_Money[Enchant_Level_Weapon] == 0)
		{
			Text_Bonus_3_Money.text = "-";
		}else{
			Text_Bonus_3_Money.text = Localization.Get("enchant_text_3") + Table_Bonus_Money[Enchant_Level_Weapon] + "%";
		}
		if(Enchant_Level_Weapon<21)
		{
			if(Table_Bonus_Money[Enchant_Level_Weapon+1] == 0)
			{
				Text_Next_Bonus_3_Money.text = "-";
			}else{
				Text_Next_Bonus_3_Money.text = Localization.Get("enchant_text_3") + Table_Bonus_Money[Enchant_Level_Weapon+1] + "%";
			}
		}
		if(Table_Bonus_TimeSkill[Enchant_Level_Weapon] == 0)
		{
			Text_Bonus_4_Time.text = "-";
		}else{
			Text_Bonus_4_Time.text = Localization.Get("enchant_text_4") + Table_Bonus_TimeSkill[Enchant_Level_Weapon] + "%";
		}
		if(Enchant_Level_Weapon<21)
		{
			if(Table_Bonus_TimeSkill[Enchant_Level_Weapon+1] == 0)
			{
				Text_Next_Bonus_4_Time.text = "-";
			}else{
				Text_Next_Bonus_4_Time.text = Localization.Get("enchant_text_4") + Table_Bonus_TimeSkill[Enchant_Level_Weapon+1] + "%";
			}
		}
		if(Table_Bonus_Critical[Enchant_Level_Weapon] == 0)
		{
			Text_Bonus_5_Critical.text = "-";
		}else{
			Text_Bonus_5_Critical.text = Localization.Get("enchant_text_5") + Table_Bonus_Critical[Enchant_Level_Weapon] + "%";
		}
		if(Enchant_Level_Weapon<21)
		{
			if(Table_Bonus_Critical[Enchant_Level_Weapon+1] == 0)
			{
				Text_Next_Bonus_5_Critical.text = "-";
			}else{
				Text_Next_Bonus_5_Critical.text = Localization.Get("enchant_text_5") + Table_Bonus_Critical[Enchant_Level_Weapon+1] + "%";
			}
		}				
		
	}

	public void ShowInfo()
	{
		NGUITools.SetActive(Panel_Info, true);
		NGUITools.SetActive(Panel_Enchant, false);
	}
	/// <summary>
	/// The free coupon button is shown only when Unity Ads reports an ad is ready at the moment the
	/// panel opens.
	/// </summary>
	public void ShowBuyPanel()
	{
		if(Advertisement.IsReady())
		{		
			NGUITools.SetActive(Button_Free_Coupon, true);		
		}else{
			NGUITools.SetActive(Button_Free_Coupon, false);
		}
		NGUITools.SetActive(Panel_BuyLottery, true);
		NGUITools.SetActive(Panel_Enchant, false);
	}
	/// <summary>
	/// Returns from the info or buy panel to the enchant panel.
	/// </summary>
	public void Button_Back()
	{
		NGUITools.SetActive(Panel_Info, false);
		NGUITools.SetActive(Panel_BuyLottery, false);
		NGUITools.SetActive(Panel_Enchant, true);	
	}

	/// <summary>
	/// Rewrites localized labels for the current level; below level 3 it also hides the paid
	/// buttons, but it never shows them again.
	/// </summary>
	public void CheckLanguage()
	{
		ShowTextEnchant();			
		if(Enchant_Level_Weapon < 3)
		{
			Text_Chance_Normal.text = Localization.Get("chance100");
			NGUITools.SetActive(Button_Enchant_Best, false);
			NGUITools.SetActive(Button_Enchant_100, false);
			
		}else{
			Text_Chance_Normal.text = Localization.Get("chance66");
		}
		Text_Level_Enchant_Current.text = Enchant_Level_Weapon + Localization.Get("lvlEnchant");
		Text_Level_Enchant_Next.text = (Enchant_Level_Weapon + 1) + Localization.Get("lvlEnchant");
	}
}
