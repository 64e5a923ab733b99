/*
 * Drives one on/off setting per instance, chosen by the inspector value number: 1 for
 * Switch_Monster, 2 for Switch_Purchase, 3 for Switch_Critical and 4 for Switch_GoldText. Each
 * setting is stored in ObscuredPrefs and shown as On or Off through the UILocalize key on the
 * label. The switch fields are static, so all Settings instances and other scripts share one copy
 * of each. Awake loads only the switch matching number, defaulting to true when no pref exists.
 * Each toggle method flips its switch, saves it and relabels this instance's Text_switch.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Settings : MonoBehaviour {
	/// <summary>
	/// Selects which switch Awake loads; values outside 1 to 4 load nothing and leave the label as
	/// it is.
	/// </summary>
	public ObscuredInt number;

    /// <summary>
    /// Static, so every instance reads the same value; it holds the saved value only after Awake
    /// has run on an instance with the matching number, or after a toggle.
    /// </summary>
    public static ObscuredBool Switch_Monster;
    public static ObscuredBool Switch_Purchase;
    public static ObscuredBool Switch_Critical;
    public static ObscuredBool Switch_GoldText;
    public UILabel Text_switch;


    void Awake()
    {
    	if(number == 1)
    	{
	        // The default of true applies when the key has never been saved, so a first run shows
	        // On.
	        Switch_Monster = ObscuredPrefs.GetBool("Switch_Monster", true);
	        if (Switch_Monster == false)
	            Text_switch.GetComponent<UILocalize>().key = "Off";
	        else
	            Text_switch.GetComponent<UILocalize>().key = "On";
	        // Assigning key only selects the entry; OnLocalize applies it to the label's text.
	        Text_switch.GetComponent<UILocalize>().OnLocalize();
	    }
	    else if(number == 2)
	    {
	        Switch_Purchase = ObscuredPrefs.GetBool("Switch_Purchase", true);
	        if (Switch_Purchase == false)
	            Text_switch.GetComponent<UILocalize>().key = "Off";
	        else
	            Text_switch.GetComponent<UILocalize>().key = "On";
	        Text_switch.GetComponent<UILocalize>().OnLocalize();
	    }
	    else if(number == 3)
	    {
	        Switch_Critical = ObscuredPrefs.GetBool("Switch_Critical", true);
	        if (Switch_Critical == false)
	            Text_switch.GetComponent<UILocalize>().key = "Off";
	        else
	            Text_switch.GetComponent<UILocalize>().key = "On";
	        Text_switch.GetComponent<UILocalize>().OnLocalize();
	    }
	    else if(number == 4)
	    {
	        // Same pattern as the branches above, for the gold-text switch and its own pref key.
	        Switch_GoldText = ObscuredPrefs.GetBool("Switch_GoldText", true);
	        if (Switch_GoldText == false)
	            Text_switch.GetComponent<UILocalize>().key = "Off";
	        else
	            Text_switch.GetComponent<UILocalize>().key = "On";
	        Text_switch.GetComponent<UILocalize>().OnLocalize();
	    }
    }

    /// <summary>
    /// Flips the shared static and saves it at once; for example, false becomes true,
    /// Switch_Monster is saved as true and the label shows On. The label of this instance changes
    /// whatever its number is.
    /// </summary>
    public void MonsterSwitch()
    {
        if (Switch_Monster == false)
        {
            Switch_Monster = true;
            ObscuredPrefs.SetBool("Switch_Monster", true);
            Text_switch.GetComponent<UILocalize>().key = "On";
        }
        else
        {
            Switch_Monster = false;
            ObscuredPrefs.SetBool("Switch_Monster", false);
            Text_switch.GetComponent<UILocalize>().key = "Off";
        }
        Text_switch.GetComponent<UILocalize>().OnLocalize();
    }

    /// <summary>
    /// Same flip, save and relabel sequence as MonsterSwitch, for the purchase switch.
    /// </summary>
    public void PurchaseSwitch()
    {
        if (Switch_Purchase == false)
        {
            Switch_Purchase = true;
            ObscuredPrefs.SetBool("Switch_Purchase", true);
            Text_switch.GetComponent<UILocalize>().key = "On";
        }
        else
        {
            Switch_Purchase = false;
            ObscuredPrefs.SetBool("Switch_Purchase", false);
            Text_switch.GetComponent<UILocalize>().key = "Off";
        }
        Text_switch.GetComponent<UILocalize>().OnLocalize();
    }

    /// <summary>
    /// Same sequence for the critical switch and its Switch_Critical pref key.
    /// </summary>
    public void CriticalSwitch()
    {
        if (Switch_Critical == false)
        {
            Switch_Critical = true;
            ObscuredPrefs.SetBool("Switch_Critical", true);
            Text_switch.GetComponent<UILocalize>().key = "On";
        }
        else
        {
            Switch_Critical = false;
            ObscuredPrefs.SetBool("Switch_Critical", false);
            Text_switch.GetComponent<UILocalize>().key = "Off";
        }
        Text_switch.GetComponent<UILocalize>().OnLocalize();
    }

    /// <summary>
    /// Same sequence for the gold-text switch; the new value takes effect for every reader of the
    /// static at once.
    /// </summary>
    public void GoldTextSwitch()
    {
        if (Switch_GoldText == false)
        {
            Switch_GoldText = true;
            ObscuredPrefs.SetBool("Switch_GoldText", true);
            Text_switch.GetComponent<UILocalize>().key = "On";
        }
        else
        {
            Switch_GoldText = false;
            ObscuredPrefs.SetBool("Switch_GoldText", false);
            Text_switch.GetComponent<UILocalize>().key = "Off";
        }
        Text_switch.GetComponent<UILocalize>().OnLocalize();
    }
}
