/*
 * Handles store and social buttons plus the review prompt. Three shared static flags record which
 * of three store pages have already paid their bonus of 2 Free_Bless. Awake loads the flags only
 * on instances with canCheck set, then hides each bonus label that has been claimed. Each OpenURL
 * handler grants the bonus once, saves it and calls CheckBonusText, which rearranges the buttons
 * once all three are claimed. The Otziv handlers close the review panel and either end or postpone
 * the prompt.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


public class Link : MonoBehaviour {
		
	/// <summary>
	/// Only instances with this set read the saved bonus flags and hide labels in Awake.
	/// </summary>
	public ObscuredBool canCheck;
	public Game_Statistic GS;
	/// <summary>
	/// Static, so every Link instance sees the same claimed state.
	/// </summary>
	public static ObscuredBool bonus_for_speed;
	public static ObscuredBool bonus_for_galaxy;
	public static ObscuredBool bonus_for_tapcraft;
	public UILabel Text_Bonus_Galaxy;
	public UILabel Text_Bonus_Speed;
	public UILabel Text_Bonus_TapCraft;
	public UILabel Text_Bonus_1;
	public UILabel Text_Bonus_2;
	public GameObject GalaxyWarClicker_Button;
	public GameObject SpeedClicker_Button;
	public GameObject TapCraft_Button;

	void Awake()
	{
		if (canCheck) {
			bonus_for_speed = ObscuredPrefs.GetBool("bonus_for_speed", false);
			bonus_for_galaxy = ObscuredPrefs.GetBool("bonus_for_galaxy", false);
			bonus_for_tapcraft = ObscuredPrefs.GetBool("bonus_for_tapcraft", false);
			if (bonus_for_galaxy) {
				NGUITools.SetActive (Text_Bonus_Galaxy.gameObject, false);
			}
			if (bonus_for_speed) {
				NGUITools.SetActive (Text_Bonus_Speed.gameObject, false);
			}
			if (bonus_for_tapcraft) {
				NGUITools.SetActive (Text_Bonus_TapCraft.gameObject, false);
			}

			// Lets a fresh load with all three bonuses claimed show the final button layout at
			// once.
			CheckBonusText ();
		}
	}

	public void OpenURL_SpeedClicker(){
		// The store page opens on every press, but the bonus below is paid only the first time.
		Application.OpenURL ("market://details?id=com.ElsaRex.Click");
		if(!bonus_for_speed){
			// Each store page pays 2 Free_Bless once. The flag is saved right after, so a restart
			// will not pay it again.
			Game_Statistic.Free_Bless += 2;
			ObscuredPrefs.SetInt ("Free_Bless", Game_Statistic.Free_Bless);
			int CopyBlessForText = Game_Statistic.Free_Bless;
			Game_Statistic.Camera.GetComponent<Game_Statistic>().UnusedBless.text = "" + string.Format("{0:#,###0}", CopyBlessForText);
			Game_Statistic.Camera.GetComponent<Game_Statistic>().RootUnusedBless.text = "" + string.Format("{0:#,###0}", CopyBlessForText);
			bonus_for_speed = true;
			ObscuredPrefs.SetBool("bonus_for_speed",true);
			NGUITools.SetActive (Text_Bonus_Speed.gameObject, false);
			CheckBonusText();
		}
	}

	public void OpenURL_GalaxyWarClicker()
	{
		Application.OpenURL ("market://details?id=com.elsarex.galaxywarclicker");
		if(!bonus_for_galaxy){
			Game_Statistic.Free_Bless += 2;
			ObscuredPrefs.SetInt ("Free_Bless", Game_Statistic.Free_Bless);
			int CopyBlessForText = Game_Statistic.Free_Bless;
			Game_Statistic.Camera.GetComponent<Game_Statistic>().UnusedBless.text = "" + string.Format("{0:#,###0}", CopyBlessForText);
			Game_Statistic.Camera.GetComponent<Game_Statistic>().RootUnusedBless.text = "" + string.Format("{0:#,###0}", CopyBlessForText);
			bonus_for_galaxy = true;
			ObscuredPrefs.SetBool("bonus_for_galaxy",true);
			NGUITools.SetActive (Text_Bonus_Galaxy.gameObject, false);
			CheckBonusText();
		}
	}

	public void OpenURL_TapCraftClicker()
	{
		Application.OpenURL ("market://details?id=com.elsarex.tapcraft");	
		if(!bonus_for_tapcraft){
			Game_Statistic.Free_Bless += 2;
			ObscuredPrefs.SetInt ("Free_Bless", Game_Statistic.Free_Bless);
			int CopyBlessForText = Game_Statistic.Free_Bless;
			Game_Statistic.Camera.GetComponent<Game_Statistic>().UnusedBless.text = "" + string.Format("{0:#,###0}", CopyBlessForText);
			Game_Statistic.Camera.GetComponent<Game_Statistic>().RootUnusedBless.text = "" + string.Format("{0:#,###0}", CopyBlessForText);
			bonus_for_tapcraft = true;
			ObscuredPrefs.SetBool("bonus_for_tapcraft",true);
			NGUITools.SetActive (Text_Bonus_TapCraft.gameObject, false);
			CheckBonusText();
		}
	}

	public void CheckBonusText(){
		// Does nothing until all three bonuses are claimed. It then stacks the buttons at y 152, 0
		// and -152 and hides every bonus label.
		if (bonus_for_speed && bonus_for_galaxy && bonus_for_tapcraft) {
			TapCraft_Button.transform.localPosition = new Vector3 (0, 152, 0);
			SpeedClicker_Button.transform.localPosition = new Vector3 (0, 0, 0);
			GalaxyWarClicker_Button.transform.localPosition = new Vector3 (0, -152, 0);
			NGUITools.SetActive (Text_Bonus_1.gameObject, false);
			NGUITools.SetActive (Text_Bonus_2.gameObject, false);
			NGUITools.SetActive (Text_Bonus_Galaxy.gameObject, false);
			NGUITools.SetActive (Text_Bonus_Speed.gameObject, false);
			NGUITools.SetActive (Text_Bonus_TapCraft.gameObject, false);
		}
	}

	public void VK_Group(){
		Application.OpenURL ("https://vk.com/example_group");
	}

	public void VK_Author(){
		Application.OpenURL ("https://vk.com/example_author");
	}

	public void Otziv_now()
	{
		Application.OpenURL("market://details?id=com.ElsaRex.Fantasyclicker");
		// Both zeroing Timer_Otziv and saving "Otziv" as 0 end the prompt. Otziv_never does the
		// same without opening the store.
		Game_Statistic.Timer_Otziv = 0;
		ObscuredPrefs.SetInt("Otziv",0);
		// The panel is moved far off-screen and then deactivated, and OpenPanel is cleared so no
		// panel counts as open.
		Game_Statistic.Camera.GetComponent<Game_Statistic>().Panel_info_otziv.transform.position = new Vector3(2000, 2000, 0);
		Game_Statistic.OpenPanel = null;
		NGUITools.SetActive(Game_Statistic.Camera.GetComponent<Game_Statistic>().Panel_info_otziv, false);
	}

	public void Otziv_not_now()
	{
		Game_Statistic.Camera.GetComponent<Game_Statistic>().OtzivColliderDisable(); 
		// Postpones the prompt by setting Time_otziv and Timer_Otziv in memory only, since nothing
		// is written to prefs here.
		Game_Statistic.Time_otziv = 43200F;
		Game_Statistic.Timer_Otziv = 1;
		Game_Statistic.Camera.GetComponent<Game_Statistic>().Panel_info_otziv.transform.position = new Vector3(2000, 2000, 0);
		Game_Statistic.OpenPanel = null; 
		NGUITools.SetActive(Game_Statistic.Camera.GetComponent<Game_Statistic>().Panel_info_otziv, false);
	}

	public void Otziv_never()
	{
		Game_Statistic.Timer_Otziv = 0;
		ObscuredPrefs.SetInt("Otziv",0);
		Game_Statistic.Camera.GetComponent<Game_Statistic>().Panel_info_otziv.transform.position = new Vector3(2000, 2000, 0);
		Game_Statistic.OpenPanel = null; 
		NGUITools.SetActive(Game_Statistic.Camera.GetComponent<Game_Statistic>().Panel_info_otziv, false);
	}
}
