/*
 * Grants idle earnings for the time between two server-supplied time values, keeping the previous
 * value in the static TimeOffline and in ObscuredPrefs. Start loads the saved value, runs one
 * rewarding check and begins a 30-second loop of non-rewarding checks that only refresh the stored
 * time. Regaining focus runs another rewarding check once firstcheck has been cleared five seconds
 * after Start. A rewarding check over a gap above 60 shortens nine skill timers, turns summed unit
 * DPS into kills and gold against the last completed location's enemy stats, and opens the offline
 * panel.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections;


public class Offline : MonoBehaviour {

	
	/// <summary>
	/// Stays true for the first five seconds, so OnApplicationFocus does not start a second
	/// rewarding check while the one from Start may still be running.
	/// </summary>
	public ObscuredBool firstcheck = true;
	public Camera ParticleCamera;
	public string urlCheckTime;
	public static ObscuredDouble TimeOffline;
	public Units[] allUnits;
	public GameObject Panel_Offline;
	public UILabel Text_Gold;
	void Awake() {
		firstcheck = true;
		Game_Statistic.MultiOffline = ObscuredPrefs.GetBool ("MultiOffline");
		
	}
	void Start(){
		// With no saved key, TimeOffline keeps its current value until CheckTime seeds it from the
		// first server reply.
		if (ObscuredPrefs.HasKey ("TimeOffline")) {
			TimeOffline = ObscuredPrefs.GetDouble ("TimeOffline");
		} 
		StartCoroutine (TimeSaver ());
		Check ();
		Invoke ("disable_firstcheck", 5f);
	}

	public void Check(){
		StartCoroutine (CheckTime(true));
	}
	
	public IEnumerator CheckTime(ObscuredBool add){
		WWW link = new WWW (urlCheckTime);
		yield return link;
		// On a request error nothing is saved or granted, and the next check still measures from
		// the old stored time.
		if (link.error == null) {
						ObscuredDouble serV = Convert.ToDouble (link.text);
			// On first run the reply becomes the baseline, so passTime is 0 and no reward follows.
			if (!ObscuredPrefs.HasKey ("TimeOffline")) {
				TimeOffline = serV;
				ObscuredPrefs.SetDouble ("TimeOffline", serV);
			}
			ObscuredDouble passTime = serV - TimeOffline;
			TimeOffline	= serV-passTime;
			// The stored value always moves to this reply, while TimeOffline itself is left at the
			// older value; OnApplicationFocus reloads it from here before checking.
			ObscuredPrefs.SetDouble ("TimeOffline", serV);
			// Rewards need the add flag, a gap above 60 and at least one completed location, since
			// index below would be -1 otherwise.
			if(add&&passTime>60&&Game_Statistic.LocationComplete>=1){
				Game_Statistic.Current_Timer_Skill_1 = Game_Statistic.Current_Timer_Skill_1 - (float)passTime;
				Game_Statistic.Current_Timer_Skill_2 = Game_Statistic.Current_Timer_Skill_2 - (float)passTime;
				Game_Statistic.Current_Timer_Skill_3 = Game_Statistic.Current_Timer_Skill_3 - (float)passTime;
				Game_Statistic.Current_Timer_Skill_4 = Game_Statistic.Current_Timer_Skill_4 - (float)passTime;
				Game_Statistic.Current_Timer_Skill_5 = Game_Statistic.Current_Timer_Skill_5 - (float)passTime;
				Game_Statistic.Current_Timer_Skill_6 = Game_Statistic.Current_Timer_Skill_6 - (float)passTime;
				Game_Statistic.Current_Timer_Skill_7 = Game_Statistic.Current_Timer_Skill_7 - (float)passTime;
				Game_Statistic.Current_Timer_Skill_8 = Game_Statistic.Current_Timer_Skill_8 - (float)passTime;
				Game_Statistic.Current_Timer_Skill_9 = Game_Statistic.Current_Timer_Skill_9 - (float)passTime;
				ObscuredPrefs.SetFloat("Current_Timer_Skill_1",Game_Statistic.Current_Timer_Skill_1);
				ObscuredPrefs.SetFloat("Current_Timer_Skill_2",Game_Statistic.Current_Timer_Skill_2);
				ObscuredPrefs.SetFloat("Current_Timer_Skill_3",Game_Statistic.Current_Timer_Skill_3);
				ObscuredPrefs.SetFloat("Current_Timer_Skill_4",Game_Statistic.Current_Timer_Skill_4);
				ObscuredPrefs.SetFloat("Current_Timer_Skill_5",Game_Statistic.Current_Timer_Skill_5);
				ObscuredPrefs.SetFloat("Current_Timer_Skill_6",Game_Statistic.Current_Timer_Skill_6);
				ObscuredPrefs.SetFloat("Current_Timer_Skill_7",Game_Statistic.Current_Timer_Skill_7);
				ObscuredPrefs.SetFloat("Current_Timer_Skill_8",Game_Statistic.Current_Timer_Skill_8);
				ObscuredPrefs.SetFloat("Current_Timer_Skill_9",Game_Statistic.Current_Timer_Skill_9);
				ObscuredDouble dps = 0;
				foreach(Units unit in allUnits){
					dps+=unit.GetMyDPS(false);
				}
				dps*=Game_Statistic.Talant_11_BonusDPSIdle;
				dps*= Game_Statistic.Combo_value_total;
				// Every fifth location steps back one entry: LocationComplete 5 gives index 4,
				// (4+1)%5 is 0, so entry 3 is used; LocationComplete 6 keeps index 5.
				int index = Game_Statistic.LocationComplete-1;
				if((index+1)%5==0&&index!=0){
					index --;
				}
				ObscuredDouble hp = Convert.ToDouble(EnemyStat.HP[index]);
				ObscuredDouble goldPerOne = Convert.ToDouble(EnemyStat.Money[index]);
				// Trace with passTime 1000, dps 10, hp 5: kills 2000 is clamped to 1000, passTime
				// becomes 1000 - 500 = 500, and kills is recomputed as 500*10/5 = 1000.
				ObscuredDouble kills = passTime*dps/hp;
				if(kills>passTime){
					kills = passTime;
				}
				passTime-=kills*0.5f;
				kills = passTime*dps/hp;
				// NaN comes from 0/0, when both summed DPS and enemy HP are zero.
				if(double.IsNaN(kills)){
					kills=0;
				}
				// Gold is granted only for more than one kill, rounded up and multiplied by 10
				// when MultiOffline is set.
				if(kills>1){
					Game_Statistic.Gold = Game_Statistic.Gold+Math.Ceiling (goldPerOne*kills)*(Game_Statistic.MultiOffline?10:1);
					Game_Statistic.GS.CC.Text_Gold.text = DoubleToText.CheckNumber(Game_Statistic.Gold);
					Text_Gold.text = ""+DoubleToText.CheckNumber(Math.Ceiling (goldPerOne*kills)*(Game_Statistic.MultiOffline?10:1));
					// Dropping the particle camera depth and the money sorting order keeps them
					// behind the panel; disable_firstcheck restores depth 1 and order 5.
					ParticleCamera.depth = -1;
					NGUITools.SetActive(Panel_Offline,true);
					Panel_Offline.transform.position = Vector3.zero;
					Game_Statistic.OpenPanel = Panel_Offline;
					Game_Statistic.HideMoney = true;
					foreach(GameObject circle  in GameObject.FindGameObjectsWithTag("Money")){
						circle.renderer.sortingOrder = 0;
					}
					Game_Statistic.GS.Save();
				}
			}
		} 		
	}

	void disable_firstcheck() {
		firstcheck = false;
		// Closes the panel only if it is still open and registered as OpenPanel, so a panel shown
		// after these five seconds stays open.
		if(Panel_Offline.activeSelf&&Game_Statistic.OpenPanel==Panel_Offline){
			ParticleCamera.depth = 1;
			Game_Statistic.HideMoney = false;
			foreach(GameObject circle  in GameObject.FindGameObjectsWithTag("Money")){
				circle.renderer.sortingOrder = 5;
			}
			Game_Statistic.OpenPanel = null;
			NGUITools.SetActive(Panel_Offline,false);
		}

	}
	void OnApplicationFocus () {
		if (!firstcheck) {
			// The stored value is the latest server reply, so the gap measured covers only the
			// time since the last save.
			TimeOffline = ObscuredPrefs.GetDouble ("TimeOffline");
			StartCoroutine (CheckTime(true));
		}
	}
	/// <summary>
	/// Each pass starts a fresh copy of itself after a non-rewarding check, giving an endless
	/// 30-second cycle for the component's lifetime.
	/// </summary>
	IEnumerator TimeSaver(){
		yield return new WaitForSeconds (30);
		StartCoroutine (CheckTime(false));
		StartCoroutine (TimeSaver ());
	}
}
