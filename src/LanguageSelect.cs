/*
 * Button handlers that switch the localisation language and refresh the texts that are built in
 * code rather than through Localization. Both set the language first, then rewrite the level
 * suffix, rerun DpsCheck on two units, rebuild the restart crystal text and call
 * Enchante_Table.Et.CheckLanguage.
 */
using UnityEngine;

public class LanguageSelect : MonoBehaviour 
{
    public void Rus_Language()
    {
        Localization.language = "Russian";
        Game_Statistic.Camera.GetComponent<Control>().LevelLocation.text = Game_Statistic.CurrentLocation + " ур.";
        // DPS is recomputed for AllUnits[1] and for Unit_1 so that their texts are rebuilt under
        // the new language.
        Game_Statistic.Camera.GetComponent<Game_Statistic>().DpsCheck(Game_Statistic.Camera.GetComponent<Game_Statistic>().AllUnits[1]);
        Game_Statistic.Camera.GetComponent<Game_Statistic>().DpsCheck(Game_Statistic.Camera.GetComponent<Game_Statistic>().Unit_1.gameObject);
        double CopyCrys = Game_Statistic.Earned_Crystal;
        // The check reads the language just assigned, so in this handler the Russian text is
        // chosen.
        if (Localization.language == "Russian")
            Game_Statistic.Camera.GetComponent<Game_Statistic>().Restart_text_crystal.text = "" + string.Format("{0:#,###0}", CopyCrys) + " кристаллов";
        else
            Game_Statistic.Camera.GetComponent<Game_Statistic>().Restart_text_crystal.text = "" + string.Format("{0:#,###0}", CopyCrys) + " crystals"; 
        Enchante_Table.Et.CheckLanguage();
    }

    public void Eng_Language()
    {
        Localization.language = "English";
        Game_Statistic.Camera.GetComponent<Control>().LevelLocation.text = Game_Statistic.CurrentLocation + " lvl.";
        Game_Statistic.Camera.GetComponent<Game_Statistic>().DpsCheck(Game_Statistic.Camera.GetComponent<Game_Statistic>().AllUnits[1]);
        Game_Statistic.Camera.GetComponent<Game_Statistic>().DpsCheck(Game_Statistic.Camera.GetComponent<Game_Statistic>().Unit_1.gameObject);
        double CopyCrys = Game_Statistic.Earned_Crystal;
        // Here the language was just set to English, so the else branch runs.
        if (Localization.language == "Russian")
            Game_Statistic.Camera.GetComponent<Game_Statistic>().Restart_text_crystal.text = "" + string.Format("{0:#,###0}", CopyCrys) + " кристаллов";
        else
            Game_Statistic.Camera.GetComponent<Game_Statistic>().Restart_text_crystal.text = "" + string.Format("{0:#,###0}", CopyCrys) + " crystals";
        Enchante_Table.Et.CheckLanguage();
    }
}
