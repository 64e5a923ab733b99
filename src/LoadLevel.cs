/*
 * Picks the language on first launch and then loads a scene chosen by screen aspect ratio.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LoadLevel : MonoBehaviour 
{
	public void Go()
	{
		// Once "Language_Selected" is saved, later launches keep whatever language Localization
		// already has.
		Game_Statistic.LanguageSelected = ObscuredPrefs.GetBool("Language_Selected", false);
		if(Game_Statistic.LanguageSelected){
		}
		else{
			if(Application.systemLanguage.ToString() == "Russian")
				Localization.language = "Russian";
			else
				Localization.language = "English";
			ObscuredPrefs.SetBool("Language_Selected", true);
		}
		

		// Ten times the aspect ratio, rounded. For example, 4:3 gives 13.3 and then 13, so scene 2
		// loads. 16:9 gives 18 and 3:2 gives 15, and both fall through to scene 1.
		double a = System.Math.Round ((Screen.width / (float)Screen.height) * 10f);
		if(a == 15) {}
		else if (a == 13){
			Application.LoadLevel(2);
			return;	
		}
		Application.LoadLevel(1);
	}
}
