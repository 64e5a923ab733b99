/*
 * Switches the active location when a location button is used. ChangeLocation separates three
 * cases: reselecting the current location, moving to the location after the last completed one,
 * and jumping to any other location. Only the second case advances saved progress, and only when
 * ReadyToNextLoc is set. Every location divisible by 5 gets a boss setup through StartTimer with
 * one kill required, and the rest use Talant_14_number kills and no timer. Afterwards the level
 * display, the location highlight, the enemy and any falling money are reset.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Location : MonoBehaviour {
	public ObscuredInt NumberLoc;
	public UILabel Text_Level;
	private Game_Statistic GS;
	private Control CTR;
	
	void Awake()
	{
		// Caches the components from the camera object, which must already be set when Awake runs.
		GS = Game_Statistic.Camera.GetComponent<Game_Statistic>();
		CTR = Game_Statistic.Camera.GetComponent<Control>();
	}
	
	public void ChangeLocation(){
		// Cleared on every location change, whichever branch runs.
		Game_Statistic.CanCreateTreasure = false;
		if(NumberLoc == Game_Statistic.CurrentLocation){
			// For example, location 10 gives 10 % 5 == 0, so it is a boss location needing one
			// kill with a timer. Location 7 needs Talant_14_number kills.
			if(Game_Statistic.CurrentLocation % 5 == 0){
				Game_Statistic.NeedMonsterKill = 1;
				StartTimer();
			}
			else{ 
				Game_Statistic.NeedMonsterKill = (int)Game_Statistic.Talant_14_number;
				StopTimer();
			}
		}
		else if (NumberLoc == (Game_Statistic.LocationComplete + 2)){
			// Without ReadyToNextLoc nothing changes in this branch, but the refresh after the if
			// chain still runs.
			if(Game_Statistic.ReadyToNextLoc){
				Game_Statistic.LocationComplete++; 
				ObscuredPrefs.SetInt("LocationComplete", Game_Statistic.LocationComplete);
				Game_Statistic.CurrentMonsterKill = 0;
				ObscuredPrefs.SetInt("CurrentMonsterKill", 0);
				Game_Statistic.CurrentLocation = NumberLoc;
				ObscuredPrefs.SetInt("CurrentLocation", Game_Statistic.CurrentLocation);
				Game_Statistic.ReadyToNextLoc = false;	

				if(Game_Statistic.CurrentLocation % 5 == 0){
					Game_Statistic.NeedMonsterKill = 1;
					StartTimer();
				}
				else{ 
					Game_Statistic.NeedMonsterKill = (int)Game_Statistic.Talant_14_number;
					StopTimer();
				}
				
				// MaxLevel only rises, and it is saved and shown only when the new completion
				// count beats it.
				if(Game_Statistic.LocationComplete > Game_Statistic.MaxLevel){
					Game_Statistic.MaxLevel = Game_Statistic.LocationComplete;
					ObscuredPrefs.SetInt("MaxLevel",Game_Statistic.MaxLevel);
					GS.Stat_MaxLevel.text = ""+Game_Statistic.MaxLevel;
				}
			}
		}
		else{
			// Any other location is switched to directly and saved, without touching
			// LocationComplete.
			Game_Statistic.CurrentLocation = NumberLoc;
			ObscuredPrefs.SetInt ("CurrentLocation", Game_Statistic.CurrentLocation);
			if(Game_Statistic.CurrentLocation % 5 == 0){
				Game_Statistic.NeedMonsterKill = 1;
				StartTimer();
			}
			else{ 
				Game_Statistic.NeedMonsterKill = (int)Game_Statistic.Talant_14_number;
				StopTimer();
			}
		}
		GS.LevelCheck(false, false);
		// The highlight is reparented under Loc_Scene[2] and zeroed there, and the location it
		// marks is recorded.
		GS.CurrentLoc_Light.transform.parent = GS.Loc_Scene[2].transform;
		GS.CurrentLoc_Light.transform.localPosition = Vector3.zero;
		GS.CurrentLoc_Light.SetActive(true);
		Game_Statistic.positionCurrentLoc_Light = Game_Statistic.CurrentLocation;
		// If an enemy exists and is not already resurrecting, this sets Ressurect with a zero
		// TimeRessurectMonster.
		if(Control.Enemy != null && !Control.Ressurect){
			CTR.TimeRessurectMonster = 0.0f;
			Control.Ressurect = true;
		}
		// Money still falling is settled at once through DestroyMoney, which also awards its gold.
		if(CTR.DropMoney != null && CTR.DropMoney.activeSelf)
			CTR.DropMoney.GetComponent<MoneyFall>().DestroyMoney();
	}
	
	public void StartTimer()
	{
		CTR.Timer.SetActive(true);
		CTR.Skull.SetActive(false);
		// The boss timer is 30 plus Talant_7_number.
		CTR.timerBoss = 30.0f + Game_Statistic.Talant_7_number;
		Game_Statistic.timerBossActive = true;
	}
	
	public void StopTimer()
	{
		CTR.Timer.SetActive(false);
		Game_Statistic.timerBossActive = false;
	}
}
