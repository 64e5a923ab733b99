/*
 * Central game state and timing for a clicker game. Static Obscured fields hold currency,
 * progress, talents and skill timers for other scripts to read, and Awake loads them from
 * ObscuredPrefs, runs two one-way save migrations and fills the UI labels. FixedUpdate drives the
 * countdowns each physics step: skill active and cooldown phases, the delayed Otziv panel, idle
 * talent bonuses, combo expiry, an autosave about every three seconds, per-second unit CheckHide
 * passes and the play-time clock. DpsCheck and LightClickDamageCheck turn unit DPS and the
 * multipliers into the shown DPS and click damage. LevelCheck and the two arrow methods manage a
 * five-slot location strip, and Restart, BackBless and the Google Play methods change persistent
 * state and write it straight back to ObscuredPrefs.
 */
using CodeStage.AntiCheat;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
using System;
using UnityEngine;

public class Game_Statistic : MonoBehaviour
{
    /// <summary>
    /// Set only in OnApplicationFocus, to the hasFocus argument, so it is true while the
    /// application has focus.
    /// </summary>
    public bool paused = false;
    private GameCenter gameCenter;
    /// <summary>
    /// Awake sets this to the GameObject this component sits on, then takes CC from it.
    /// </summary>
    public static GameObject Camera;

    //public GameObject
    public GameObject BLock_LocScroll;
    public GameObject CurrentLoc_Light;
    public GameObject Panel_info_otziv;
    public GameObject Otziv_Now;
    public GameObject Otziv_Later;
    public GameObject Otziv_Never;
    public GameObject Panel_after_resetBless;
    public GameObject ResetTalantsButton;
    /// <summary>
    /// The panel currently on screen; FixedUpdate sets it to Panel_info_otziv, and BackBless moves
    /// it to (1600, 1000) before replacing it.
    /// </summary>
    public static GameObject OpenPanel;
    public Tab TabStatPanel;
    public Tab TabSkillPanel;
    /// <summary>
    /// Five location slots forming a scrolling window: index 2 is the centre, and slot numbers rise
    /// with the index (centre minus 2 up to centre plus 2).
    /// </summary>
    public GameObject[] Loc_Scene;
    /// <summary>
    /// Units summed by DpsCheck and given a CheckHide call each second; every element needs a Units
    /// component, and index 1 is the unit passed to DpsCheck from this class.
    /// </summary>
    public GameObject[] AllUnits;
    public UIAtlas atlas_1;
    public UIAtlas atlas_2;
    /// <summary>
    /// Its Dps times Level is the base of click damage in DpsCheck; FixedUpdate also calls its
    /// CheckHide on its own.
    /// </summary>
    public Units Unit_1;
    public GameObject Tab_1;

    public GameObject ButtonLeader;
    public GameObject Button_OtherGames;
    public GameObject X_Purchase;
    public X_SelectBuy x1;
    public X_SelectBuy x_10;
    public X_SelectBuy x_25;
    public X_SelectBuy x_100;
    public GameObject ServiceConnect;
    public GameObject AllButton;
    public GameObject Panel_Talants;

    //public ObscuredInt
    public static ObscuredInt NeedMonsterKill;
    /// <summary>
    /// Restart sets this to 0.
    /// </summary>
    public static ObscuredInt CheckNeedBuyUnit_ForEarnedCrystal = 0;
    /// <summary>
    /// Kills made in the current location; LevelCheck compares it with NeedMonsterKill to decide
    /// whether the scroll block is raised.
    /// </summary>
    public static ObscuredInt CurrentMonsterKill = 0;
    /// <summary>
    /// Location number where CurrentLoc_Light was last anchored to the centre slot.
    /// </summary>
    public static ObscuredInt positionCurrentLoc_Light = 0;
    /// <summary>
    /// Number of cleared locations; the strip can scroll at most to LocationComplete + 1, and
    /// MaxLevel keeps its highest value.
    /// </summary>
    public static ObscuredInt LocationComplete = 0;
    public static ObscuredInt MaxLevel;
    /// <summary>
    /// 24 when MultiPack is owned, otherwise 12; set in Awake.
    /// </summary>
    public static ObscuredInt DefaultCheckClick = 0;

    //public ObscuredBool
    public static ObscuredBool ReadyToNextLoc = false;
    public static ObscuredBool BlockScrollActive = false;

    //public ObscuredDouble
    public static ObscuredDouble Gold = 0;
    public static ObscuredDouble Crystal = 0;
    /// <summary>
    /// Crystals spent; with Earned_Crystal it sets the prices in CheckCrystalBuyText.
    /// </summary>
    public static ObscuredDouble UsedCrystal = 0;
    /// <summary>
    /// Crystals held back until Restart, which adds them to NewCrystal_Value and then zeroes this
    /// value.
    /// </summary>
    public static ObscuredDouble Earned_Crystal = 0;
    /// <summary>
    /// The DPS actually shown, after the combo or idle multiplier; DpsCheck also feeds it into
    /// click damage through PercentClickDamage.
    /// </summary>
    public static double Dps_CopyForText = 0;
    public static ObscuredDouble UpgradeMoney = 0;
    /// <summary>
    /// Combo multiplier on shown DPS and click damage; 1 means no combo, and both combo expiry in
    /// FixedUpdate and OnApplicationFocus put it back to 1.
    /// </summary>
    public static ObscuredDouble Combo_value_total;
    /// <summary>
    /// Spendable crystal balance; every method here that changes it saves it rounded to a whole
    /// number under NewCrystal_Value.
    /// </summary>
    public static ObscuredDouble NewCrystal_Value = 0;
    public static ObscuredDouble TotalClickDamage = 0;
    public static ObscuredDouble UpgradeClickDamage = 0;
    public static ObscuredDouble PercentClickDamage = 0;
    public static ObscuredDouble UpgradeDPSForAll = 0;
    public static ObscuredDouble ChanceCrit = 0;
    public static ObscuredDouble CritDamage = 0;

    //public ObscuredFloat
    private ObscuredFloat Timer_Save = 3f;
    private ObscuredFloat Default_Timer_Save = 3f;

    //public ObscuredInt
    public static ObscuredInt TotalRestart = 0;
    public static ObscuredInt MonsterBuy = 0;
    public static ObscuredInt Free_Bless = 0;

    //public ObscuredDouble
    public static ObscuredDouble Skill_6_Effect = 0;

    //public Color
    public static Color BlessColorUnit = new Color(0.4f, 0.63f, 0.69f);
    /// <summary>
    /// Location being played; every multiple of 5 is a boss location with one required kill and a
    /// timer.
    /// </summary>
    public static ObscuredInt CurrentLocation = 1;
    /// <summary>
    /// Set to 2 in Awake when MultiPack is owned, otherwise left at 1.
    /// </summary>
    public static ObscuredInt fingerTouch = 1;
    /// <summary>
    /// Raw sum of TotalUnitDps over AllUnits, before any combo or idle multiplier.
    /// </summary>
    public static ObscuredDouble Dps = 0;
    public static ObscuredDouble BasicClickDamage = 1;
    /// <summary>
    /// Multiplier in the click damage formula of DpsCheck; Restart sets it back to 1.
    /// </summary>
    public static ObscuredDouble AchBonusDps = 1;
    //public ObscuredFloat
    public static ObscuredFloat Chanse_treasure = 0;
    /// <summary>
    /// Loaded in Awake and written back on each Save; this class does not change it.
    /// </summary>
    public static ObscuredFloat Timer_show_Add;
    /// <summary>
    /// The unit BackBless acts on; it must be assigned before BackBless runs, which dereferences it
    /// without a check.
    /// </summary>
    public static GameObject UnitForResetBless;
    public static ObscuredBool Music = false;
    public static ObscuredBool CanRestart = false;
    public static ObscuredBool CanResetTalants = false;
    public static ObscuredBool FarmMode = false;
    public static ObscuredBool NewVersion = false;
    public static ObscuredBool NewVersion_2 = false;
    public static ObscuredInt Clicks = 0;
    public static ObscuredInt Talant_Cost_Slot = 0;
    /// <summary>
    /// Click damage multiplier: 2 with MultiDouble, otherwise 1.
    /// </summary>
    public static ObscuredInt AllDouble = 0;
    public static ObscuredInt MonsterKills = 0;
    public static ObscuredInt TotalKills = 0;
    public static ObscuredInt BossKilled = 0;
    public static ObscuredInt NumberOfBoss = 0;
    public static ObscuredInt TreasureChestKills = 0;
    public static ObscuredInt BuyUnits = 0;
    public static ObscuredInt LastSkill = 0;
    public static ObscuredInt PrelastSkill = 0;
    public static ObscuredBool timerBossActive = false;
    /// <summary>
    /// Persisted under ServicesConnect; while false, ShowAchievement, ShowLeader, SaveCloud and
    /// LoadCloud first sign in and pass a code so the sign-in callback can finish their request.
    /// </summary>
    public static ObscuredBool ServicesConnected = false;
    public UILabel Stat_Clicks;
    public UILabel Stat_MonsterKills;
    public UILabel Stat_BossKilled;
    public UILabel Stat_TreasureChest;
    public UILabel Stat_BuyUnits;
    public UILabel Text_Dps;
    public UILabel Text_Damage_Click;
    public UILabel Stat_CritDamage;
    public UILabel Stat_ChanceCrit;
    public UILabel Stat_MaxLevel;
    public UILabel Stat_Restart;
    public UILabel Stat_VideoPlayed;
    public UILabel Stat_Time_in_Game;
    public UILabel Stat_Monster_Buy;
    public UILabel Text_Crystal;
    public UILabel Service_Text;
    public UILabel Restart_text_crystal;
    public UILabel UnusedBless;
    public UILabel RootUnusedBless;
    public UILabel Text_Cost_Reset_Bless;
    public UILabel Text_Reset_Talants;
    public UILabel Text_Buy_Bless;
    public UILabel Text_Crystal_Buy_1;
    public UILabel Text_Crystal_Buy_2;
    public UILabel Text_Crystal_Buy_3;
    public UILabel Text_Crystal_Buy_4;
    public UILabel Text_Crystal_Buy_5;
    public UILabel TextRewardForBoss;
    public UILabel Text_Crystal_Buy_6;
    public UILabel Text_Crystal_Buy_7;
    public UILabel Text_Crystal_Buy_8;
    public UILabel Text_Crystal_Buy_9;
    public UILabel Text_Crystal_Buy_10;
    public UILabel Text_Video;

    //public ObscuredBool
    public static ObscuredBool Skill_Active_1 = false;
    public static ObscuredBool Skill_Active_2 = false;
    public static ObscuredBool Skill_Active_3 = false;
    public static ObscuredBool Skill_Active_4 = false;
    public static ObscuredBool Skill_Active_5 = false;
    public static ObscuredBool Skill_Active_6 = false;
    public static ObscuredBool Skill_Active_7 = false;
    public static ObscuredBool Skill_Active_9 = false;
    //public ObscuredInt
    public static ObscuredInt Skill_2_Effect = 1;
    public static ObscuredInt Skill_3_Effect = 0;
    public static ObscuredInt Skill_4_Effect = 1;
    public static ObscuredInt Skill_7_Effect = 1;
    public static ObscuredInt Skill_8_Effect = 0;

    //public ObscuredFloat
    public static ObscuredFloat TimerTalantGold = 60;
    public static ObscuredFloat TimerTalantDPS = 60f;
    //public ObscuredBool
    public static ObscuredBool WaitRestoreSkill_1 = false;
    public static ObscuredBool WaitRestoreSkill_2 = false;
    public static ObscuredBool WaitRestoreSkill_3 = false;
    public static ObscuredBool WaitRestoreSkill_4 = false;
    public static ObscuredBool WaitRestoreSkill_5 = false;
    public static ObscuredBool WaitRestoreSkill_6 = false;
    public static ObscuredBool WaitRestoreSkill_7 = false;
    public static ObscuredBool WaitRestoreSkill_8 = false;
    public static ObscuredBool WaitRestoreSkill_9 = false;
    public static ObscuredBool LanguageSelected = false;
    public static ObscuredBool Talant_Combo_Buy = false;
    public static ObscuredBool HideMoney = false;
    //Talant
    public static ObscuredFloat Talant_1_number = 0;
    public static ObscuredFloat Talant_2_number = 0;
    public static ObscuredFloat Talant_3_number = 0;
    public static ObscuredFloat Talant_4_number = 0;
    public static ObscuredFloat Talant_5_number = 0;
    public static ObscuredFloat Talant_6_number = 0;
    public static ObscuredFloat Talant_7_number = 0;
    public static ObscuredFloat Talant_8_number = 0;
    public static ObscuredFloat Talant_9_number = 0;
    public static ObscuredFloat Talant_10_number = 0;
    public static ObscuredFloat Talant_11_number = 0;
    public static ObscuredFloat Talant_12_number = 0;
    public static ObscuredFloat Talant_13_number = 0;
    public static ObscuredFloat Talant_14_number = 0;
    public static ObscuredFloat Talant_15_number = 0;
    public static ObscuredFloat Talant_16_number = 0;
    public static ObscuredFloat Talant_17_number = 0;
    public static ObscuredFloat Talant_18_number = 0;
    public static ObscuredFloat Talant_19_number = 0;
    public static ObscuredFloat Talant_20_number = 0;
    public static ObscuredFloat Talant_21_number = 0;
    public static ObscuredFloat Talant_22_number = 0;
    public static ObscuredFloat Talant_23_number = 0;
    public static ObscuredFloat Talant_24_number = 0;
    public static ObscuredFloat Talant_25_number = 0;
    public static ObscuredFloat Talant_26_number = 0;


    //public ObscuredFloat
    //CooldownTime
    public static ObscuredFloat Default_Reload_Skill_1;
    public static ObscuredFloat Default_Reload_Skill_2;
    public static ObscuredFloat Default_Reload_Skill_3;
    public static ObscuredFloat Default_Reload_Skill_4;
    public static ObscuredFloat Default_Reload_Skill_5;
    public static ObscuredFloat Default_Reload_Skill_6;
    public static ObscuredFloat Default_Reload_Skill_7;
    public static ObscuredFloat Default_Reload_Skill_8;
    public static ObscuredFloat Default_Reload_Skill_9;
    //Time Use Skill
    public static ObscuredFloat UseSkill_Default_1 = 0;
    public static ObscuredFloat UseSkill_Default_2 = 0;
    public static ObscuredFloat UseSkill_Default_3 = 0;
    public static ObscuredFloat UseSkill_Default_4 = 0;
    public static ObscuredFloat UseSkill_Default_5 = 0;
    public static ObscuredFloat UseSkill_Default_6 = 0;
    public static ObscuredFloat UseSkill_Default_7 = 0;
    public static ObscuredFloat UseSkill_Default_8 = 0;
    public static ObscuredFloat UseSkill_Default_9 = 0;
    /// <summary>
    /// Remaining active time per skill, reduced each fixed step while Skill_Active_n is true; at
    /// zero or below the skill is stopped and its cooldown wait begins.
    /// </summary>
    public static ObscuredFloat UseSkill_Current_1 = 0;
    public static ObscuredFloat UseSkill_Current_2 = 0;
    public static ObscuredFloat UseSkill_Current_3 = 0;
    public static ObscuredFloat UseSkill_Current_4 = 0;
    public static ObscuredFloat UseSkill_Current_5 = 0;
    public static ObscuredFloat UseSkill_Current_6 = 0;
    public static ObscuredFloat UseSkill_Current_7 = 0;
    public static ObscuredFloat UseSkill_Current_8 = 0;
    public static ObscuredFloat UseSkill_Current_9 = 0;
    //Time
    public static ObscuredFloat Current_Timer_Skill_1;
    public static ObscuredFloat Current_Timer_Skill_2;
    public static ObscuredFloat Current_Timer_Skill_3;
    public static ObscuredFloat Current_Timer_Skill_4;
    public static ObscuredFloat Current_Timer_Skill_5;
    public static ObscuredFloat Current_Timer_Skill_6;
    public static ObscuredFloat Current_Timer_Skill_7;
    public static ObscuredFloat Current_Timer_Skill_8;
    public static ObscuredFloat Current_Timer_Skill_9;
    /// <summary>
    /// Plain float copies of the obscured timers, used to build the minute:second labels.
    /// </summary>
    public float t_UseSkill_Current_1;
    public float t_UseSkill_Current_2;
    public float t_UseSkill_Current_3;
    public float t_UseSkill_Current_4;
    public float t_UseSkill_Current_5;
    public float t_UseSkill_Current_6;
    public float t_UseSkill_Current_7;
    public float t_UseSkill_Current_8;
    public float t_UseSkill_Current_9;
    public float t_Current_Timer_Skill_1;
    public float t_Current_Timer_Skill_2;
    public float t_Current_Timer_Skill_3;
    public float t_Current_Timer_Skill_4;
    public float t_Current_Timer_Skill_5;
    public float t_Current_Timer_Skill_6;
    public float t_Current_Timer_Skill_7;
    public float t_Current_Timer_Skill_8;
    public float t_Current_Timer_Skill_9;

    /// <summary>
    /// Countdown between automatic clicks while skill 1 is active.
    /// </summary>
    public static ObscuredFloat Skill_1Hit_Time;
    /// <summary>
    /// Play time kept as separate second, minute, hour and day counters; all four are loaded in
    /// Awake and written on each Save.
    /// </summary>
    public static ObscuredFloat time_in_sec = 0;
    public static ObscuredFloat time_in_min = 0;
    public static ObscuredFloat time_in_hour = 0;
    public static ObscuredFloat time_in_day = 0;
    /// <summary>
    /// 1 until TimerTalantGold runs out, then Talant_4_number; Talant_11_BonusDPSIdle follows the
    /// same pattern with TimerTalantDPS.
    /// </summary>
    public static ObscuredFloat Talant4_BonusGoldIdle = 0;
    public static ObscuredFloat Talant_11_BonusDPSIdle = 0;
    /// <summary>
    /// Countdown to the next CheckHide pass over the units; set back to 1 second after each pass.
    /// </summary>
    public static ObscuredFloat timerCheckUnit;
    public static Color defaultgraySkillBack = new Color(0.47f, 0.47f, 0.47f);
    public static ObscuredBool Talant_idle_gold = false;
    public static ObscuredBool Talant_idle_dps = false;
    public static ObscuredBool Timer_idle_combo = false;
    public static ObscuredBool CanCreateTreasure = false;
    public static ObscuredBool MultiPack = false;
    public static ObscuredBool MultiDouble = false;
    public static ObscuredBool MultiOffline = false;
    public static ObscuredFloat TimerTalantCombo = 0;
    /// <summary>
    /// Loaded from the Otziv key with default 1; while it is 1 FixedUpdate counts Time_otziv down,
    /// and it becomes 0 once the panel has been shown.
    /// </summary>
    public static ObscuredInt Timer_Otziv;
    /// <summary>
    /// Seconds until the Otziv panel appears: 1200 for the first countdown, 43200 after it has
    /// fired.
    /// </summary>
    public static ObscuredFloat Time_otziv = 1200f;
    public UISprite PanelLevelSize;
    public UISprite FarmSprite;
    /// <summary>
    /// Click damage before the talent, skill, combo, enchant and AllDouble multipliers; computed in
    /// DpsCheck and shown on Unit_1's label.
    /// </summary>
    double Damage = 0;
    /// <summary>
    /// Double copies of the int counters, formatted with thousands grouping on the statistics tab.
    /// </summary>
    double S_Clicks = 0;
    double S_MonsterKills = 0;
    double S_BossKilled = 0;
    double S_TreasureChest = 0;
    string SaveGold;
    public Talants[] Talants;
    public SkillUse SU_1;
    public SkillUse SU_2;
    public SkillUse SU_3;
    public SkillUse SU_4;
    public SkillUse SU_5;
    public SkillUse SU_6;
    public SkillUse SU_7;
    public SkillUse SU_8;
    public SkillUse SU_9;
    public Control CC;
    public VideoPlay VP;
    /// <summary>
    /// Set to this instance in Awake, giving other scripts static access to it.
    /// </summary>
    public static Game_Statistic GS;
    public Enchante_Table et;

    /// <summary>
    /// Loads all persisted state and fills the labels. The order matters: Camera is set before CC
    /// is taken from it, CC is used by LevelCheck near the end, and NeedMonsterKill must be set
    /// before LevelCheck compares kills against it.
    /// </summary>
    private void Awake()
    {
        X_SelectBuy.LevelAdd = 1;
        GS = this;
        Combo_value_total = 1f;
        Default_Reload_Skill_1 = 600;
        Default_Reload_Skill_2 = 600;
        Default_Reload_Skill_3 = 1800;
        Default_Reload_Skill_4 = 1800;
        Default_Reload_Skill_5 = 3600;
        Default_Reload_Skill_6 = 28800;
        Default_Reload_Skill_7 = 3600;
        Default_Reload_Skill_8 = 3600;
        Default_Reload_Skill_9 = 3600;
        gameCenter = new GameCenter();
        // ServicesConnect is written true after a successful sign-in; when it is set, Awake signs
        // in again with code 0, which runs no follow-up action.
        ServicesConnected = ObscuredPrefs.GetBool("ServicesConnect");
        // Starts the anti-cheat detectors with OnSpeedHackDetected and OnInjectuinDetected as
        // their callbacks.
        SpeedHackDetector.StartDetection(OnSpeedHackDetected, 1, 5);
        InjectionDetector.StartDetection(OnInjectuinDetected);
        // The service button always gets the googleplay sprite and label; MarkAsChanged below
        // makes NGUI redraw the sprite.
        ServiceConnect.GetComponent<UISprite>().spriteName = "googleplay";
        Service_Text.text = "Google play";
        if (ServicesConnected)
        {
            ConnectGameCenter(0);
        }
        ServiceConnect.GetComponent<UISprite>().MarkAsChanged();
        ReadyToNextLoc = false;
        Camera = gameObject;
        CC = Camera.GetComponent<Control>();
        string SetGold = "" + ObscuredPrefs.GetString("Gold", "0");
        Gold = Convert.ToDouble(SetGold);
        CC.Text_Gold.text = DoubleToText.CheckNumber(Gold);
        Free_Bless = ObscuredPrefs.GetInt("Free_Bless", 0);
        // The int copy is what gets formatted; with {0:#,###0}, 12345 prints as 12,345 under a
        // culture that groups with commas, and 0 prints as 0.
        int free_b = Free_Bless;
        RootUnusedBless.text = "" + string.Format("{0:#,###0}", free_b);
        NumberOfBoss = ObscuredPrefs.GetInt("NumberOfBoss", 1);
        Music = ObscuredPrefs.GetBool("Music", true);
        // Default 1, so on a fresh install the Otziv countdown in FixedUpdate runs.
        Timer_Otziv = ObscuredPrefs.GetInt("Otziv", 1);
        CanRestart = ObscuredPrefs.GetBool("CanRestart", false);
        CanResetTalants = ObscuredPrefs.GetBool("CanResetTalants", false);
        // The reset-talents button only takes input when CanResetTalants is set; otherwise its
        // label turns red.
        if(CanResetTalants)
        {
            ResetTalantsButton.collider.enabled = true;
            Text_Reset_Talants.color = Color.white;
        }
        else
        {
            ResetTalantsButton.collider.enabled = false;
            Text_Reset_Talants.color = Color.red;
        }
        // TotalKills is passed as its own default, so a missing key keeps the count already in
        // memory.
        TotalKills = ObscuredPrefs.GetInt("TotalKills", TotalKills);
        Timer_show_Add = ObscuredPrefs.GetFloat("Timer_show_Add");
        Talant_Cost_Slot = ObscuredPrefs.GetInt("Talant_Cost_Slot",1);
        NewVersion = ObscuredPrefs.GetBool("NewVersion", false);
        // Without the NewVersion flag, crystals come from the int key Crystal; with it, from the
        // double key NewCrystal_Value.
        if(!NewVersion)
        {
            NewCrystal_Value = ObscuredPrefs.GetInt("Crystal");
        }
        else
        {
            NewCrystal_Value = System.Math.Round(ObscuredPrefs.GetDouble("NewCrystal_Value"));
        }
        // Written every launch, so all later launches take the double path and read the rounded
        // value saved on the next line.
        ObscuredPrefs.SetBool("NewVersion", true);
        ObscuredPrefs.SetDouble("NewCrystal_Value", System.Math.Round(NewCrystal_Value));
        LastSkill = ObscuredPrefs.GetInt("LastSkill");
        Talant_Combo_Buy = ObscuredPrefs.GetBool("Talant_Combo_Buy", false);
        Current_Timer_Skill_1 = ObscuredPrefs.GetFloat("Current_Timer_Skill_1");
        Current_Timer_Skill_2 = ObscuredPrefs.GetFloat("Current_Timer_Skill_2");
        Current_Timer_Skill_3 = ObscuredPrefs.GetFloat("Current_Timer_Skill_3");
        Current_Timer_Skill_4 = ObscuredPrefs.GetFloat("Current_Timer_Skill_4");
        Current_Timer_Skill_5 = ObscuredPrefs.GetFloat("Current_Timer_Skill_5");
        Current_Timer_Skill_6 = ObscuredPrefs.GetFloat("Current_Timer_Skill_6");
        Current_Timer_Skill_7 = ObscuredPrefs.GetFloat("Current_Timer_Skill_7");
        Current_Timer_Skill_8 = ObscuredPrefs.GetFloat("Current_Timer_Skill_8");
        Current_Timer_Skill_9 = ObscuredPrefs.GetFloat("Current_Timer_Skill_9");
        Skill_6_Effect = ObscuredPrefs.GetDouble("Skill_6_Effect", 1f);
        NewVersion_2 = ObscuredPrefs.GetBool("NewVersion_2", false);
        // Same one-way migration for UsedCrystal and Earned_Crystal: the int keys are read once,
        // copied to the _New double keys, and the flag then points all later loads at those keys.
        if (!NewVersion_2)
        {
            UsedCrystal = ObscuredPrefs.GetInt("UsedCrystal");
            Earned_Crystal = ObscuredPrefs.GetInt("Earned_Crystal");
            ObscuredPrefs.SetBool("NewVersion_2", true);
            ObscuredPrefs.SetDouble("Earned_Crystal_New", Earned_Crystal);
            ObscuredPrefs.SetDouble("UsedCrystal_New", UsedCrystal);
        }
        else
        {
            UsedCrystal = ObscuredPrefs.GetDouble("UsedCrystal_New");
            Earned_Crystal = ObscuredPrefs.GetDouble("Earned_Crystal_New");
        }
        // Crystals are shown rounded up before DoubleToText.CheckNumber formats them, so 12.3
        // would show as 13.
        double d_crystal = NewCrystal_Value;
        Text_Crystal.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(System.Math.Ceiling(d_crystal)));
        TotalRestart = ObscuredPrefs.GetInt("TotalRestart", 0);
        MaxLevel = ObscuredPrefs.GetInt("MaxLevel");
        MonsterBuy = ObscuredPrefs.GetInt("MonsterBuy");
        CritDamage = ObscuredPrefs.GetDouble("CritDamage", 10);
        ChanceCrit = ObscuredPrefs.GetDouble("ChanceCrit", 0);
        UpgradeMoney = ObscuredPrefs.GetDouble("UpgradeMoney", 1);
        PercentClickDamage = ObscuredPrefs.GetDouble("PercentClickDamage", 0);
        UpgradeDPSForAll = ObscuredPrefs.GetDouble("UpgradeDPSForAll", 1);
        UpgradeClickDamage = ObscuredPrefs.GetDouble("UpgradeClickDamage", 1);
        CurrentMonsterKill = ObscuredPrefs.GetInt("CurrentMonsterKill");
        Clicks = ObscuredPrefs.GetInt("Clicks");
        MonsterKills = ObscuredPrefs.GetInt("MonsterKills", 0);
        BossKilled = ObscuredPrefs.GetInt("BossKilled", 0);
        TreasureChestKills = ObscuredPrefs.GetInt("TreasureChestKills", 0);
        LocationComplete = ObscuredPrefs.GetInt("LocationComplete");
        CurrentLocation = ObscuredPrefs.GetInt("CurrentLocation", 1);
        BuyUnits = ObscuredPrefs.GetInt("BuyUnits", 0);
        // Only the remainder of BuyUnits after whole multiples of 2000 is kept: 4500 bought units
        // give 500.
        CheckNeedBuyUnit_ForEarnedCrystal = BuyUnits % 2000;

        time_in_sec = ObscuredPrefs.GetFloat("Time_sec", 0f);
        time_in_min = ObscuredPrefs.GetFloat("Time_min", 0f);
        time_in_hour = ObscuredPrefs.GetFloat("Time_hour", 0f);
        time_in_day = ObscuredPrefs.GetFloat("Time_day", 0f);
        int buy_u = BuyUnits;
        Stat_BuyUnits.text = "" + string.Format("{0:#,###0}", buy_u);
        int buy_M = MonsterBuy;
        Stat_Monster_Buy.text = "" + string.Format("{0:#,###0}", buy_M);
        double ER = Earned_Crystal;
        // Only the exact language name Russian gets the Russian text; every other language falls
        // back to English, here and in the other labels of this class.
        if (Localization.language == "Russian")
        {
            Restart_text_crystal.text = "" + string.Format("{0:#,###0}", ER) + " кристаллов";
        }
        else
        {
            Restart_text_crystal.text = "" + string.Format("{0:#,###0}", ER) + " crystals";
        }
        // Farm mode defaults to on for a fresh install; its sprite is white when on and gray when
        // off.
        FarmMode = ObscuredPrefs.GetBool("FarmMode", true);
        if (FarmMode)
        {
            FarmSprite.color = Color.white;
        }
        else
        {
            FarmSprite.color = Color.gray;
        }

        // Missing keys default to 1, 0 or, for talent 14, 10; talent 14 then sets the kills needed
        // per location below.
        Talant_1_number = ObscuredPrefs.GetFloat("Talant_1_number", 1);
        Talant_2_number = ObscuredPrefs.GetFloat("Talant_2_number", 1);
        Talant_3_number = ObscuredPrefs.GetFloat("Talant_3_number", 1);
        Talant_4_number = ObscuredPrefs.GetFloat("Talant_4_number", 1);
        Talant_5_number = ObscuredPrefs.GetFloat("Talant_5_number", 1);
        Talant_6_number = ObscuredPrefs.GetFloat("Talant_6_number", 0);
        Talant_7_number = ObscuredPrefs.GetFloat("Talant_7_number", 0);
        Talant_8_number = ObscuredPrefs.GetFloat("Talant_8_number", 0);
        Talant_9_number = ObscuredPrefs.GetFloat("Talant_9_number", 1);
        Talant_10_number = ObscuredPrefs.GetFloat("Talant_10_number", 1);
        Talant_11_number = ObscuredPrefs.GetFloat("Talant_11_number", 1);
        Talant_12_number = ObscuredPrefs.GetFloat("Talant_12_number", 1);
        Talant_13_number = ObscuredPrefs.GetFloat("Talant_13_number", 0);
        Talant_14_number = ObscuredPrefs.GetFloat("Talant_14_number", 10);
        Talant_15_number = ObscuredPrefs.GetFloat("Talant_15_number", 1);
        Talant_16_number = ObscuredPrefs.GetFloat("Talant_16_number", 1);
        Talant_17_number = ObscuredPrefs.GetFloat("Talant_17_number", 0);
        Talant_18_number = ObscuredPrefs.GetFloat("Talant_18_number", 1);
        Talant_19_number = ObscuredPrefs.GetFloat("Talant_19_number", 0);
        Talant_20_number = ObscuredPrefs.GetFloat("Talant_20_number", 0);
        Talant_21_number = ObscuredPrefs.GetFloat("Talant_21_number", 0);
        Talant_22_number = ObscuredPrefs.GetFloat("Talant_22_number", 0);
        Talant_23_number = ObscuredPrefs.GetFloat("Talant_23_number", 0);
        Talant_24_number = ObscuredPrefs.GetFloat("Talant_24_number", 0);
        Talant_25_number = ObscuredPrefs.GetFloat("Talant_25_number", 1);
        Talant_26_number = ObscuredPrefs.GetFloat("Talant_26_number", 0);
        // This level indexes et.Table_Bonus_Critical here and et.Table_Bonus_Damage in
        // LightClickDamageCheck, so it must stay within both arrays.
        Enchante_Table.Enchant_Level_Weapon = ObscuredPrefs.GetInt("Enchant_Level_Weapon",0);
        Enchante_Table.Enchant_Level_Weapon_Copy = ObscuredPrefs.GetInt("Enchant_Level_Weapon_Copy", 0);
        // The shown crit chance is the upgrade chance plus the enchant table bonus for the weapon
        // level. The crit damage is shown multiplied by talent 16.
        Stat_ChanceCrit.text = ChanceCrit + et.Table_Bonus_Critical[Enchante_Table.Enchant_Level_Weapon] + "%";
        // With CritDamage 10 and Talant_16_number 1.5 this reads x15.
        Stat_CritDamage.text = "x" + string.Format("{0:#,##0}", (CritDamage * Talant_16_number));
        Stat_MaxLevel.text = "" + string.Format("{0:#,###0}", MaxLevel);
        Stat_Restart.text = "" + string.Format("{0:#,###0}", TotalRestart);
        // Idle gold and DPS bonuses start at 1 each launch and only take their talent values once
        // their FixedUpdate timers expire.
        Chanse_treasure = Talant_10_number;
        Talant4_BonusGoldIdle = 1;
        Talant_11_BonusDPSIdle = 1;

        // Location 15 gives a boss with one required kill; location 16 needs Talant_14_number
        // kills, 10 by default.
        if (CurrentLocation % 5 == 0)
        {
            timerBossActive = true;
            NeedMonsterKill = 1;
        }
        else
        {
            NeedMonsterKill = (int)Talant_14_number;
        }
        // CheckCrystalBuyText depends on Earned_Crystal and UsedCrystal, which are loaded above.
        LevelCheck(false, false);
        CheckCrystalBuyText();
        MultiPack = ObscuredPrefs.GetBool("MultiPack", false);
        MultiDouble = ObscuredPrefs.GetBool("MultiDouble", false);
        MultiOffline = ObscuredPrefs.GetBool("MultiOffline", false);
        // Each owned pack shows its check mark and hides its buy button on the Crystal component;
        // MultiPack also keeps the screen awake.
        if(MultiPack)
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            fingerTouch = 2;
            DefaultCheckClick = 24;
            NGUITools.SetActive(GetComponent<Crystal>().Check_MultiPack, true);
            NGUITools.SetActive(GetComponent<Crystal>().Button_Buy_Multi, false);
        }
        else
        {
            DefaultCheckClick = 12;
        }
        if(MultiDouble)
        {
            AllDouble = 2;
            NGUITools.SetActive(GetComponent<Crystal>().Check_Multi_Double, true);
            NGUITools.SetActive(GetComponent<Crystal>().Button_Buy_Double, false);
        }
        else
        {
            AllDouble = 1;
        }
        if(MultiOffline)
        {
            NGUITools.SetActive(GetComponent<Crystal>().Check_MultiOffline, true);
            NGUITools.SetActive(GetComponent<Crystal>().Button_Buy_Offline, false);
        }
        // The combined purchase icon is hidden only when all three packs are owned.
        if(MultiPack && MultiOffline && MultiDouble)
        {
            NGUITools.SetActive(GetComponent<Crystal>().IconMultiBuy, false);
        }
        // CheckDamage runs on every unit before DpsCheck reads their TotalUnitDps values.
        foreach (var item in AllUnits)
        {
            item.GetComponent<Units>().CheckDamage();
        }
        // DpsCheck rebuilds the DPS sum only for a unit whose Number is not 1; otherwise it only
        // recalculates click damage.
        DpsCheck(AllUnits[1]);


    }

    /// <summary>
    /// Runs after Awake, so NewCrystal_Value is already loaded; the FreeGift_ flag limits the
    /// 10-crystal grant to one time until that key is removed.
    /// </summary>
    private void Start()
    {
        if(!ObscuredPrefs.GetBool("FreeGift_",false))
        {
            NewCrystal_Value = NewCrystal_Value + 10;
            ObscuredPrefs.SetDouble("NewCrystal_Value", System.Math.Round(NewCrystal_Value));
            ObscuredPrefs.SetBool("FreeGift_",true);
            double d_crystal = NewCrystal_Value;
            Text_Crystal.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(System.Math.Ceiling(d_crystal)));
        }
    }


    /// <summary>
    /// Runs once per physics step, where Time.deltaTime is the fixed step length, so every
    /// countdown here advances by whole fixed steps regardless of frame rate. Each skill has an
    /// active phase guarded by Skill_Active_n and a cooldown phase guarded by WaitRestoreSkill_n;
    /// the else-if means the cooldown branch only runs once the active flag is off.
    /// </summary>
    private void FixedUpdate()
    {
        if (Skill_Active_1)
        {
            // One ClickButton(false) call fires each time the countdown drops below zero, then it
            // restarts at 0.04 s when Skill_8_Effect is 1, else 0.08 s; with a 0.02 s step that is
            // a click every two or three steps, or every four or five, and never more than one per
            // step.
            Skill_1Hit_Time -= Time.deltaTime;
            if (Skill_1Hit_Time < 0)
            {
                if (Skill_8_Effect == 1)
                {
                    Skill_1Hit_Time = 0.04f;
                }
                else
                {
                    Skill_1Hit_Time = 0.08f;
                }
                CC.ClickButton(false);
            }
            UseSkill_Current_1 -= Time.deltaTime;
            // The cooldown also drops during the active phase: if it began at 600 s and the skill
            // ran 30 s, 570 s remain when the wait starts.
            Current_Timer_Skill_1 -= Time.deltaTime;
            // Labels are only rewritten while the skill tab is open; the timers keep running
            // either way.
            if (TabSkillPanel.tabIsOpen)
            {
                t_UseSkill_Current_1 = UseSkill_Current_1;
                // Minutes and zero-padded seconds: 125.7 s gives (int)(125.7 / 60) = 2 and
                // (int)(125.7 % 60) = 5, shown as 2:05.
                SU_1.TextTime.text = "" + (int)(t_UseSkill_Current_1 / 60) + ":" + string.Format("{0:#00}", (int)(t_UseSkill_Current_1 % 60));
            }
            if (UseSkill_Current_1 <= 0)
            {
                SU_1.StopSkill_1();
                WaitRestoreSkill_1 = true;
            }
        }
        else if (WaitRestoreSkill_1)
        {
            // A cooldown already at or below zero, for example used up during a long active phase
            // or loaded as 0, ends the wait on the first step.
            if (Current_Timer_Skill_1 > 0)
            {
                Current_Timer_Skill_1 -= Time.deltaTime;
                if (TabSkillPanel.tabIsOpen)
                {
                    t_Current_Timer_Skill_1 = Current_Timer_Skill_1;
                    SU_1.TextTime.text = "" + (int)(t_Current_Timer_Skill_1 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_1 % 60));
                }
            }
            else
            {
                WaitRestoreSkill_1 = false;
                SU_1.ReadyToUse();
            }
        }

        // Skills 2 to 5 and 7 follow the same two-phase pattern as skill 1, without the automatic
        // clicks.
        if (Skill_Active_2)
        {
            UseSkill_Current_2 -= Time.deltaTime;
            Current_Timer_Skill_2 -= Time.deltaTime;
            if (TabSkillPanel.tabIsOpen)
            {
                t_UseSkill_Current_2 = UseSkill_Current_2;
                SU_2.TextTime.text = "" + (int)(t_UseSkill_Current_2 / 60) + ":" + string.Format("{0:#00}", (int)(t_UseSkill_Current_2 % 60));
            }
            if (UseSkill_Current_2 <= 0)
            {

                SU_2.StopSkill_2();
                WaitRestoreSkill_2 = true;
            }
        }
        else if (WaitRestoreSkill_2)
        {
            if (Current_Timer_Skill_2 > 0)
            {
                Current_Timer_Skill_2 -= Time.deltaTime;
                if (TabSkillPanel.tabIsOpen)
                {
                    t_Current_Timer_Skill_2 = Current_Timer_Skill_2;
                    SU_2.TextTime.text = "" + (int)(t_Current_Timer_Skill_2 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_2 % 60));
                }
            }
            else
            {
                WaitRestoreSkill_2 = false;
                SU_2.ReadyToUse();
            }
        }

        if (Skill_Active_3)
        {
            UseSkill_Current_3 -= Time.deltaTime;
            Current_Timer_Skill_3 -= Time.deltaTime;
            if (TabSkillPanel.tabIsOpen)
            {
                t_UseSkill_Current_3 = UseSkill_Current_3;
                SU_3.TextTime.text = "" + (int)(t_UseSkill_Current_3 / 60) + ":" + string.Format("{0:#00}", (int)(t_UseSkill_Current_3 % 60));
            }
            if (UseSkill_Current_3 <= 0)
            {
                SU_3.StopSkill_3();
                WaitRestoreSkill_3 = true;
            }
        }
        else if (WaitRestoreSkill_3)
        {
            if (Current_Timer_Skill_3 > 0)
            {
                Current_Timer_Skill_3 -= Time.deltaTime;
                if (TabSkillPanel.tabIsOpen)
                {
                    t_Current_Timer_Skill_3 = Current_Timer_Skill_3;
                    SU_3.TextTime.text = "" + (int)(t_Current_Timer_Skill_3 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_3 % 60));
                }
            }
            else
            {
                WaitRestoreSkill_3 = false;
                SU_3.ReadyToUse();
            }
        }

        if (Skill_Active_4)
        {
            UseSkill_Current_4 -= Time.deltaTime;
            Current_Timer_Skill_4 -= Time.deltaTime;
            t_UseSkill_Current_4 = UseSkill_Current_4;
            if (TabSkillPanel.tabIsOpen)
            {
                SU_4.TextTime.text = "" + (int)(t_UseSkill_Current_4 / 60) + ":" + string.Format("{0:#00}", (int)(t_UseSkill_Current_4 % 60));
            }
            if (UseSkill_Current_4 <= 0)
            {
                SU_4.StopSkill_4();
                WaitRestoreSkill_4 = true;
            }
        }
        else if (WaitRestoreSkill_4)
        {
            if (Current_Timer_Skill_4 > 0)
            {
                Current_Timer_Skill_4 -= Time.deltaTime;
                if (TabSkillPanel.tabIsOpen)
                {
                    t_Current_Timer_Skill_4 = Current_Timer_Skill_4;
                    SU_4.TextTime.text = "" + (int)(t_Current_Timer_Skill_4 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_4 % 60));
                }
            }
            else
            {
                WaitRestoreSkill_4 = false;
                SU_4.ReadyToUse();
            }
        }

        if (Skill_Active_5)
        {
            UseSkill_Current_5 -= Time.deltaTime;
            Current_Timer_Skill_5 -= Time.deltaTime;
            if (TabSkillPanel.tabIsOpen)
            {
                t_UseSkill_Current_5 = UseSkill_Current_5;
                SU_5.TextTime.text = "" + (int)(t_UseSkill_Current_5 / 60) + ":" + string.Format("{0:#00}", (int)(t_UseSkill_Current_5 % 60));
            }
            if (UseSkill_Current_5 <= 0)
            {
                SU_5.StopSkill_5();
                WaitRestoreSkill_5 = true;
            }
        }
        else if (WaitRestoreSkill_5)
        {
            if (Current_Timer_Skill_5 > 0)
            {
                Current_Timer_Skill_5 -= Time.deltaTime;
                if (TabSkillPanel.tabIsOpen)
                {
                    t_Current_Timer_Skill_5 = Current_Timer_Skill_5;
                    SU_5.TextTime.text = "" + (int)(t_Current_Timer_Skill_5 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_5 % 60));
                }
            }
            else
            {
                WaitRestoreSkill_5 = false;
                SU_5.ReadyToUse();
            }
        }

        // Skill 6 only counts its active time here and updates no label while active; its cooldown
        // starts dropping only after WaitRestoreSkill_6 is set.
        if (Skill_Active_6)
        {
            UseSkill_Current_6 -= Time.deltaTime;
            if (UseSkill_Current_6 <= 0)
            {
                SU_6.StopSkill_6();
                WaitRestoreSkill_6 = true;
            }
        }
        else if (WaitRestoreSkill_6)
        {
            if (Current_Timer_Skill_6 > 0)
            {
                Current_Timer_Skill_6 -= Time.deltaTime;
                if (TabSkillPanel.tabIsOpen)
                {
                    t_Current_Timer_Skill_6 = Current_Timer_Skill_6;
                    SU_6.TextTime.text = "" + (int)(t_Current_Timer_Skill_6 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_6 % 60));
                }
            }
            else
            {
                WaitRestoreSkill_6 = false;
                SU_6.ReadyToUse();
            }
        }

        if (Skill_Active_7)
        {
            UseSkill_Current_7 -= Time.deltaTime;
            Current_Timer_Skill_7 -= Time.deltaTime;
            if (TabSkillPanel.tabIsOpen)
            {
                t_UseSkill_Current_7 = UseSkill_Current_7;
                SU_7.TextTime.text = "" + (int)(t_UseSkill_Current_7 / 60) + ":" + string.Format("{0:#00}", (int)(t_UseSkill_Current_7 % 60));
            }
            if (UseSkill_Current_7 <= 0)
            {
                SU_7.StopSkill_7();
                WaitRestoreSkill_7 = true;
            }
        }
        else if (WaitRestoreSkill_7)
        {
            if (Current_Timer_Skill_7 > 0)
            {
                Current_Timer_Skill_7 -= Time.deltaTime;
                if (TabSkillPanel.tabIsOpen)
                {
                    t_Current_Timer_Skill_7 = Current_Timer_Skill_7;
                    SU_7.TextTime.text = "" + (int)(t_Current_Timer_Skill_7 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_7 % 60));
                }
            }
            else
            {
                WaitRestoreSkill_7 = false;
                SU_7.ReadyToUse();
            }
        }

        // Skill 8 has no active branch in this loop; only its cooldown is counted.
        if (WaitRestoreSkill_8)
        {
            if (Current_Timer_Skill_8 > 0)
            {
                Current_Timer_Skill_8 -= Time.deltaTime;
                if (TabSkillPanel.tabIsOpen)
                {
                    t_Current_Timer_Skill_8 = Current_Timer_Skill_8;
                    SU_8.TextTime.text = "" + (int)(t_Current_Timer_Skill_8 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_8 % 60));
                }
            }
            else
            {
                WaitRestoreSkill_8 = false;
                SU_8.ReadyToUse();
            }
        }

        // Skill 9 mirrors skill 6: active time first, cooldown only afterwards.
        if (Skill_Active_9)
        {
            UseSkill_Current_9 -= Time.deltaTime;
            if (UseSkill_Current_9 <= 0)
            {
                SU_9.StopSkill_9();
                WaitRestoreSkill_9 = true;
            }
        }
        else if (WaitRestoreSkill_9)
        {
            if (Current_Timer_Skill_9 > 0)
            {
                Current_Timer_Skill_9 -= Time.deltaTime;
                if (TabSkillPanel.tabIsOpen)
                {
                    t_Current_Timer_Skill_9 = Current_Timer_Skill_9;
                    SU_9.TextTime.text = "" + (int)(t_Current_Timer_Skill_9 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_9 % 60));
                }
            }
            else
            {
                WaitRestoreSkill_9 = false;
                SU_9.ReadyToUse();
            }
        }
        //Таймер запроса отзыва
        if (Timer_Otziv == 1)
        {
            Time_otziv -= Time.deltaTime;
        }
        // Fires once per countdown: Timer_Otziv becomes 0, so Time_otziv stops dropping and stays
        // at 43200 until Timer_Otziv is set to 1 again.
        if (Time_otziv <= 0)
        {
            // Invoke finds the method by its name string, so renaming OtzivColliderEnable breaks
            // this call without a compile error; the panel's buttons get their colliders 1.5 s
            // after it appears.
            Invoke("OtzivColliderEnable", 1.5f);
            Timer_Otziv = 0;
            NGUITools.SetActive(Panel_info_otziv, true);
            Panel_info_otziv.transform.position = new Vector3(0f, 0f, 0f);
            Time_otziv = 43200;
            OpenPanel = Panel_info_otziv;
            HideMoney = true;
            // Every Money-tagged object gets sorting order 0 while the panel is open, and
            // HideMoney records that they were changed.
            foreach (var item in GameObject.FindGameObjectsWithTag("Money"))
            {
                item.renderer.sortingOrder = 0;
            }
        }

        Timer_Save -= Time.deltaTime;
        // Once the gold timer has run out the bonus stays applied, since nothing in this loop sets
        // Talant_idle_gold back to false.
        if (!Talant_idle_gold)
        {
            if (TimerTalantGold > 0)
            {
                TimerTalantGold -= Time.deltaTime;
            }
            else
            {
                Talant_idle_gold = true;
                Talant4_BonusGoldIdle = Talant_4_number;
            }
        }
        if (!Talant_idle_dps)
        {
            if (TimerTalantDPS > 0)
            {
                TimerTalantDPS -= Time.deltaTime;
            }
            else
            {
                Talant_idle_dps = true;
                Talant_11_BonusDPSIdle = Talant_11_number;
                // DpsCheck is rerun because the new Talant_11_BonusDPSIdle changes the shown DPS
                // once it exceeds 1.15.
                DpsCheck(AllUnits[1]);
            }
        }
        //Таймер таланта кб (Комбо)
        if (Timer_idle_combo)
        {
            if (TimerTalantCombo > 0)
            {
                TimerTalantCombo -= Time.deltaTime;
            }
            else
            {
                Combo_value_total = 1;
                Text_Damage_Click.color = Color.white;
                Text_Dps.color = Color.white;
                Timer_idle_combo = false;
                DpsCheck(AllUnits[1]);
            }
        }
        // Save resets Timer_Save, so with the default of 3 the autosave repeats about every three
        // seconds of play.
        if (Timer_Save < 0)
        {
            Save();
        }
        //Таймер выполнения CheckHide();
        if (timerCheckUnit > 0)
        {
            timerCheckUnit -= Time.deltaTime;
        }
        else
        {
            // Runs about once per second rather than each step; Unit_1 gets its own CheckHide call
            // after the AllUnits pass.
            foreach (var item in AllUnits)
            {
                item.GetComponent<Units>().CheckHide();
            }
            Unit_1.GetComponent<Units>().CheckHide();
            timerCheckUnit = 1;
        }

        //статистика
        if (TabStatPanel.tabIsOpen)
        {
            S_Clicks = Clicks;
            Stat_Clicks.text = String.Format("{0:#,###0}", S_Clicks);
            S_MonsterKills = MonsterKills;
            Stat_MonsterKills.text = String.Format("{0:#,###0}", S_MonsterKills);
            S_BossKilled = BossKilled;
            Stat_BossKilled.text = String.Format("{0:#,###0}", S_BossKilled);
            S_TreasureChest = TreasureChestKills;
            Stat_TreasureChest.text = String.Format("{0:#,###0}", S_TreasureChest);
        }


        //счетак времени
        time_in_sec += Time.deltaTime;
        if (time_in_sec >= 60)
        {
            time_in_sec = 0;
            time_in_min += 1;
            if (time_in_min >= 60)
            {
                time_in_min = 0;
                time_in_hour += 1;
                if (time_in_hour >= 24)
                {
                    time_in_hour = 0;
                    time_in_day += 1;
                }
            }
        }
        if (TabStatPanel.tabIsOpen)
        {
            // Days appear only when nonzero, hours when days are zero but hours are not, and
            // seconds never; 0 days, 2 hours and 5 minutes shows as 2h 5m.
            if (Localization.language == "Russian")
            {
                if (time_in_day > 0)
                {
                    Stat_Time_in_Game.text = "" + time_in_day + "д " + time_in_hour + "ч " + time_in_min + "м ";
                }
                else if (time_in_hour > 0)
                {
                    Stat_Time_in_Game.text = "" + time_in_hour + "ч " + time_in_min + "м ";
                }
                else
                {
                    Stat_Time_in_Game.text = "" + time_in_min + "м ";
                }
            }
            else
            {
                if (time_in_day > 0)
                {
                    Stat_Time_in_Game.text = "" + time_in_day + "d " + time_in_hour + "h " + time_in_min + "m ";
                }
                else if (time_in_hour > 0)
                {
                    Stat_Time_in_Game.text = "" + time_in_hour + "h " + time_in_min + "m ";
                }
                else
                {
                    Stat_Time_in_Game.text = "" + time_in_min + "m ";
                }
            }
        }
    }
    /// <summary>
    /// Turns on input for the three Otziv buttons; FixedUpdate invokes it by name 1.5 s after the
    /// panel opens.
    /// </summary>
    public void OtzivColliderEnable()
    {
        Otziv_Now.collider.enabled = true;
        Otziv_Later.collider.enabled = true;
        Otziv_Never.collider.enabled = true;
    }
    /// <summary>
    /// Turns input off for the same three buttons that OtzivColliderEnable turns on.
    /// </summary>
    public void OtzivColliderDisable()
    {
        Otziv_Now.collider.enabled = false;
        Otziv_Later.collider.enabled = false;
        Otziv_Never.collider.enabled = false;
    }
    /// <summary>
    /// Writes the values that change constantly during play, namely gold, counters, play time and
    /// skill cooldowns, then flushes them; crystals, locations and upgrades are written by the
    /// methods that change them instead. Before that it calls VP.CheckCanShow and asks
    /// AdBuddizBinding to cache ads when none is ready.
    /// </summary>
    public void Save()
    {
        //реклама
        VP.CheckCanShow();
        if (!AdBuddizBinding.IsReadyToShowAd())
            AdBuddizBinding.CacheAds();
        //реклама
        ObscuredPrefs.SetFloat("Timer_show_Add", Timer_show_Add);
        // Gold is saved as its ToString text to match the string Awake parses.
        SaveGold = Gold.ToString();
        ObscuredPrefs.SetString("Gold", "" + SaveGold);
        ObscuredPrefs.SetInt("Clicks", Clicks);

        ObscuredPrefs.SetInt("MonsterKills", MonsterKills);
        ObscuredPrefs.SetInt("TotalKills", TotalKills);
        ObscuredPrefs.SetInt("BossKilled", BossKilled);
        ObscuredPrefs.SetInt("TreasureChestKills", TreasureChestKills);
        //время для статистики
        ObscuredPrefs.SetFloat("Time_sec", time_in_sec);
        ObscuredPrefs.SetFloat("Time_min", time_in_min);
        ObscuredPrefs.SetFloat("Time_hour", time_in_hour);
        ObscuredPrefs.SetFloat("Time_day", time_in_day);
        //Таймеры на умения
        ObscuredPrefs.SetFloat("Current_Timer_Skill_1", Current_Timer_Skill_1);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_2", Current_Timer_Skill_2);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_3", Current_Timer_Skill_3);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_4", Current_Timer_Skill_4);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_5", Current_Timer_Skill_5);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_6", Current_Timer_Skill_6);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_7", Current_Timer_Skill_7);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_8", Current_Timer_Skill_8);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_9", Current_Timer_Skill_9);
        // Resetting here means any call, including from Exit or OnApplicationPause, restarts the
        // autosave interval.
        Timer_Save = Default_Timer_Save;
        // Flushes all pending pref changes to storage.
        ObscuredPrefs.Save();
    }
    /// <summary>
    /// Crystal pack prices scale with Earned_Crystal plus UsedCrystal: the base is 250 + total /
    /// 24, times 1, 2, 4, 12 and 24 for the five tiers, each rounded up and written to two labels.
    /// With 480 crystals the base is 270, giving 270, 540, 1080, 3240 and 6480.
    /// </summary>
    public void CheckCrystalBuyText()
    {
        double all_crystal = Earned_Crystal + UsedCrystal;
        Text_Crystal_Buy_1.text = Text_Crystal_Buy_6.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(System.Math.Ceiling(((250 + all_crystal / 24) * 1))));
        Text_Crystal_Buy_2.text = Text_Crystal_Buy_7.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(System.Math.Ceiling(((250 + all_crystal / 24) * 2))));
        Text_Crystal_Buy_3.text = Text_Crystal_Buy_8.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(System.Math.Ceiling(((250 + all_crystal / 24) * 4))));
        Text_Crystal_Buy_4.text = Text_Crystal_Buy_9.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(System.Math.Ceiling(((250 + all_crystal / 24) * 12))));
        Text_Crystal_Buy_5.text = Text_Crystal_Buy_10.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(System.Math.Ceiling(((250 + all_crystal / 24) * 24))));
    }
    //Урон и ДПС
    public void DpsCheck(GameObject UNIT)
    {
        // For a unit with Number 1 the DPS sum and label are skipped, and click damage reuses the
        // previous Dps_CopyForText.
        if (UNIT.GetComponent<Units>().Number != 1)
        {
            Dps = 0;
            foreach (var item in AllUnits)
            {
                Dps += item.GetComponent<Units>().TotalUnitDps;
            }
            // Combo takes priority: while it runs, the idle DPS bonus is ignored and both labels
            // turn yellow.
            if (Timer_idle_combo == true)
            {
                Dps_CopyForText = System.Math.Ceiling(Dps * Combo_value_total);
                if (Localization.language == "Russian")
                {
                    Text_Dps.text = "Дпс: " + DoubleToText.CheckNumber(Dps_CopyForText) + " (Комбо)";
                }
                else
                {
                    Text_Dps.text = "Dps: " + DoubleToText.CheckNumber(Dps_CopyForText) + " (Combo)";
                }
                Text_Dps.color = Color.yellow;
                Text_Damage_Click.color = Color.yellow;
            }
            else
            {
                // An idle bonus of 1.15 or less counts as none and adds no Bonus tag; a bonus of
                // 1.2 turns 1000 DPS into 1200 (Bonus).
                if (Talant_11_BonusDPSIdle <= 1.15)
                {
                    Dps_CopyForText = System.Math.Ceiling(Dps);
                    if (Localization.language == "Russian")
                    {
                        Text_Dps.text = "Дпс: " + DoubleToText.CheckNumber(Dps_CopyForText);
                    }
                    else
                    {
                        Text_Dps.text = "Dps: " + DoubleToText.CheckNumber(Dps_CopyForText);
                    }
                }
                else
                {
                    Dps_CopyForText = System.Math.Ceiling(Dps * Talant_11_BonusDPSIdle);
                    if (Localization.language == "Russian")
                    {
                        Text_Dps.text = "Дпс: " + DoubleToText.CheckNumber(Dps_CopyForText) + " (Бонус)";
                    }
                    else
                    {
                        Text_Dps.text = "Dps: " + DoubleToText.CheckNumber(Dps_CopyForText) + " (Bonus)";
                    }
                }
            }
        }
        Damage = System.Math.Ceiling((Unit_1.GetComponent<Units>().Dps * Unit_1.GetComponent<Units>().Level + BasicClickDamage) * AchBonusDps * UpgradeClickDamage * UpgradeDPSForAll + Dps_CopyForText * PercentClickDamage);
        // Every path that changes Damage ends here, so the click total and labels always follow
        // the newest base value.
        LightClickDamageCheck();
    }
    /// <summary>
    /// Applies the remaining multipliers to Damage. Example: Damage 61, Talant_2_number 1,
    /// Skill_7_Effect 1, no combo, an enchant bonus of 20 percent and MultiDouble give 61 × 1.2 × 2
    /// = 146.4, rounded up to 147.
    /// </summary>
    public void LightClickDamageCheck()
    {
        // The table holds a percent per enchant level, turned into a factor: 20 becomes 1.2, and 0
        // leaves damage unchanged.
        double enchant = Convert.ToDouble(et.Table_Bonus_Damage[Enchante_Table.Enchant_Level_Weapon]);
        enchant = enchant / 100;
        enchant = enchant + 1;
        TotalClickDamage = (System.Math.Ceiling(Damage * Talant_2_number * Skill_7_Effect * Combo_value_total * enchant * AllDouble));
        if (Localization.language == "Russian")
        {
            // Unit_1's label shows Damage before the multipliers, while the click label shows the
            // full total.
            Unit_1.GetComponent<Units>().TextUnit_Dps.text = "Урон: " + DoubleToText.CheckNumber(Damage);
            Text_Damage_Click.text = Localization.Get("ClickDamage") + DoubleToText.CheckNumber(TotalClickDamage);
        }
        else
        {
            Unit_1.GetComponent<Units>().TextUnit_Dps.text = "Damage: " + DoubleToText.CheckNumber(Damage);
            Text_Damage_Click.text = Localization.Get("ClickDamage") + DoubleToText.CheckNumber(TotalClickDamage);
        }
    }
    //фарм
    public void FarmStopBossKillYou()
    {
        CurrentLocation -= 1;
        ObscuredPrefs.SetInt("CurrentLocation", CurrentLocation);
        CC.Timer.SetActive(false);
        timerBossActive = false;
        LevelCheck(false, false);
        CurrentLoc_Light.transform.parent = Loc_Scene[2].transform;
        CurrentLoc_Light.transform.localPosition = new Vector3(0, 0, 0);
        CurrentLoc_Light.SetActive(true);
        positionCurrentLoc_Light = CurrentLocation;
        FarmMode = false;
        ObscuredPrefs.SetBool("FarmMode", false);
        FarmSprite.color = Color.gray;
        CC.TimeRessurectMonster = 0;
        Control.Ressurect = true;
    }
    /// <summary>
    /// Flips farm mode, saves it right away and recolours its sprite: white for on, gray for off.
    /// </summary>
    public void FarmSwitch()
    {
        FarmMode = !FarmMode;
        ObscuredPrefs.SetBool("FarmMode", FarmMode);
        FarmSprite.color = FarmMode ? Color.white : Color.gray;
    }
    /// <summary>
    /// Moves to the next location, clearing the kill count, and writes each changed value to prefs
    /// immediately. On a multiple of 5 it sets up the boss: one kill, the timer shown and 30 +
    /// Talant_7_number seconds, so a talent value of 5 gives 35 s.
    /// </summary>
    public void FarmNewLevel()
    {
        LocationComplete += 1;
        ObscuredPrefs.SetInt("LocationComplete", LocationComplete);
        CurrentMonsterKill = 0;
        ObscuredPrefs.SetInt("CurrentMonsterKill", 0);
        CurrentLocation += 1;
        ObscuredPrefs.SetInt("CurrentLocation", CurrentLocation);
        // Kept true until the end of this method, so the LevelCheck call below does not raise the
        // scroll block.
        ReadyToNextLoc = true;
        if (CurrentLocation % 5 == 0)
        {
            NeedMonsterKill = 1;
            CC.Timer.SetActive(true);
            CC.Skull.SetActive(false);
            CC.timerBoss = 30f + Talant_7_number;
            timerBossActive = true;
        }
        else
        {
            NeedMonsterKill = (int)Talant_14_number;
            CC.Timer.SetActive(false);
            timerBossActive = false;
            TextRewardForBoss.text = "";
        }
        // MaxLevel only grows; this label is written without the thousands grouping Awake uses.
        if (LocationComplete > MaxLevel)
        {
            MaxLevel = LocationComplete;
            ObscuredPrefs.SetInt("MaxLevel", MaxLevel);
            Stat_MaxLevel.text = "" + MaxLevel;
        }
        // The block is hidden before LevelCheck decides again where it belongs.
        NGUITools.SetActive(BLock_LocScroll, false);
        BlockScrollActive = false;
        LevelCheck(false, false);
        CurrentLoc_Light.transform.parent = Loc_Scene[2].transform;
        CurrentLoc_Light.transform.localPosition = new Vector3(0, 0, 0);
        CurrentLoc_Light.SetActive(true);
        positionCurrentLoc_Light = CurrentLocation;
        ReadyToNextLoc = false;
    }
    //Левел-эжектор(фарм)(Перемешка локаций)
    public void LevelCheck(bool arrow, bool fromControl)
    {
        CC.CheckLevel();
        if (!fromControl)
        {
            if (!arrow)
            {
                // CurrentLocation 7 gives slots 5, 6, 7, 8 and 9.
                Loc_Scene[0].GetComponent<Location>().NumberLoc = CurrentLocation - 2;
                Loc_Scene[1].GetComponent<Location>().NumberLoc = CurrentLocation - 1;
                Loc_Scene[2].GetComponent<Location>().NumberLoc = CurrentLocation;
                Loc_Scene[3].GetComponent<Location>().NumberLoc = CurrentLocation + 1;
                Loc_Scene[4].GetComponent<Location>().NumberLoc = CurrentLocation + 2;
            }
            // Slot 3 is only ever re-shown here: with LocationComplete 6, slot 3 at 8 hides slot
            // 4, while slot 3 at 7 or less shows both right-hand slots.
            if (Loc_Scene[3].GetComponent<Location>().NumberLoc > LocationComplete + 1)
            {
                NGUITools.SetActive(Loc_Scene[4], false);
            }
            else
            {
                NGUITools.SetActive(Loc_Scene[3], true);
                NGUITools.SetActive(Loc_Scene[4], true);
            }
            // Centre 1 hides both left slots, whose numbers would be -1 and 0; centre 2 hides only
            // slot 0; centre 3 shows both; centre 4 re-shows slot 0. At 5 or more the left slots
            // stay as earlier calls left them.
            if (Loc_Scene[2].GetComponent<Location>().NumberLoc == 1)
            {
                NGUITools.SetActive(Loc_Scene[0], false);
                NGUITools.SetActive(Loc_Scene[1], false);
            }
            else if (Loc_Scene[2].GetComponent<Location>().NumberLoc == 2)
            {
                NGUITools.SetActive(Loc_Scene[1], true);
                NGUITools.SetActive(Loc_Scene[0], false);
            }
            else if (Loc_Scene[2].GetComponent<Location>().NumberLoc == 3)
            {
                NGUITools.SetActive(Loc_Scene[1], true);
                NGUITools.SetActive(Loc_Scene[0], true);
            }
            else if (Loc_Scene[2].GetComponent<Location>().NumberLoc == 4)
            {
                NGUITools.SetActive(Loc_Scene[0], true);
            }
        }
        if (Localization.language == "Russian")
        {
            CC.LevelLocation.text = CurrentLocation + " ур.";
        }
        else
        {
            CC.LevelLocation.text = CurrentLocation + " lvl.";
        }
        // Each slot shows its number, in red on multiples of 5 to mark boss locations.
        foreach (var Loc in Loc_Scene)
        {
            Loc.GetComponent<Location>().Text_Level.text = "" + Loc.GetComponent<Location>().NumberLoc;
            if (Loc.GetComponent<Location>().NumberLoc % 5 == 0)
            {
                Loc.GetComponent<Location>().Text_Level.color = Color.red;
            }
            else
            {
                Loc.GetComponent<Location>().Text_Level.color = Color.white;
            }
        }
        // The block is placed on the slot numbered LocationComplete + 2, the first location past
        // the next one the player may enter; if no slot matches, it keeps its earlier parent, and
        // the checks below read that parent.
        foreach (var Loc in Loc_Scene)
        {
            if (Loc.GetComponent<Location>().NumberLoc == LocationComplete + 2)
            {
                BLock_LocScroll.transform.parent = Loc.transform;
                BLock_LocScroll.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        // With LocationComplete 6 and CurrentLocation 7, slot 3 carries 8 and holds the block,
        // which stays shown with the 8 blanked until CurrentMonsterKill equals NeedMonsterKill.
        if (BLock_LocScroll.transform.parent == Loc_Scene[3].transform)
        {
            // If this condition fails the block is left as it was, whereas in the slot 4 case
            // below it is hidden.
            if (Loc_Scene[3].GetComponent<Location>().NumberLoc == LocationComplete + 2 && CurrentMonsterKill != NeedMonsterKill && !ReadyToNextLoc)
            {
                NGUITools.SetActive(BLock_LocScroll, true);
                BlockScrollActive = true;
                Loc_Scene[3].GetComponent<Location>().Text_Level.text = "";
            }
        }
        else if (BLock_LocScroll.transform.parent == Loc_Scene[4].transform)
        {
            if (Loc_Scene[4].GetComponent<Location>().NumberLoc == LocationComplete + 2 && CurrentMonsterKill != NeedMonsterKill)
            {
                if (!ReadyToNextLoc)
                {
                    NGUITools.SetActive(BLock_LocScroll, true);
                    BlockScrollActive = true;
                    Loc_Scene[4].GetComponent<Location>().Text_Level.text = "";
                }
            }
            else
            {
                NGUITools.SetActive(BLock_LocScroll, false);
            }
        }
        else
        {
            NGUITools.SetActive(BLock_LocScroll, false);
        }
    }
    //Стрелки левак-эжектор
    public void ArrowLeft()
    {
        if (Loc_Scene[2].GetComponent<Location>().NumberLoc > 1)
        {
            foreach (var Loc in Loc_Scene)
            {
                Loc.GetComponent<Location>().NumberLoc -= 1;
            }
            LevelCheck(true, false);
            // A hidden light stays parented to the edge slot it left from; that parent is how the
            // reappear check finds it.
            if (CurrentLoc_Light.transform.parent == Loc_Scene[0].transform)
            {
                if (CurrentLoc_Light.activeSelf)
                {
                    CurrentLoc_Light.transform.parent = Loc_Scene[1].transform;
                    CurrentLoc_Light.transform.localPosition = new Vector3(0, 0, 0);
                }
                if (Loc_Scene[0].GetComponent<Location>().NumberLoc == CurrentLocation)
                {
                    NGUITools.SetActive(CurrentLoc_Light, true);
                }
            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[1].transform)
            {
                CurrentLoc_Light.transform.parent = Loc_Scene[2].transform;
                CurrentLoc_Light.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[2].transform)
            {
                CurrentLoc_Light.transform.parent = Loc_Scene[3].transform;
                CurrentLoc_Light.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[3].transform)
            {
                CurrentLoc_Light.transform.parent = Loc_Scene[4].transform;
                CurrentLoc_Light.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[4].transform)
            {
                NGUITools.SetActive(CurrentLoc_Light, false);
            }
        }
    }
    //Стрелки право-эжектор
    public void ArrowRight()
    {
        // Allowed while slot 3 is at most LocationComplete + 1, so the centre can reach
        // LocationComplete + 1 but no further: with LocationComplete 6, a centre of 6 can move to
        // 7, and a centre of 7 cannot move.
        if (Loc_Scene[3].GetComponent<Location>().NumberLoc <= LocationComplete + 1)
        {
            foreach (var Loc in Loc_Scene)
            {
                Loc.GetComponent<Location>().NumberLoc += 1;
            }
            LevelCheck(true, false);
            if (CurrentLoc_Light.transform.parent == Loc_Scene[4].transform)
            {
                if (CurrentLoc_Light.activeSelf)
                {
                    CurrentLoc_Light.transform.parent = Loc_Scene[3].transform;
                    CurrentLoc_Light.transform.localPosition = new Vector3(0, 0, 0);
                }
                if (Loc_Scene[4].GetComponent<Location>().NumberLoc == CurrentLocation)
                {
                    NGUITools.SetActive(CurrentLoc_Light, true);
                }
            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[3].transform)
            {
                CurrentLoc_Light.transform.parent = Loc_Scene[2].transform;
                CurrentLoc_Light.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[2].transform)
            {
                CurrentLoc_Light.transform.parent = Loc_Scene[1].transform;
                CurrentLoc_Light.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[1].transform)
            {
                CurrentLoc_Light.transform.parent = Loc_Scene[0].transform;
                CurrentLoc_Light.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[0].transform)
            {
                NGUITools.SetActive(CurrentLoc_Light, false);
            }
        }
    }
    /// <summary>
    /// The label for the reset cost turns red when fewer than 2 crystals remain.
    /// </summary>
    public void CheckTextBlessCost()
    {
        // 2 is the crystal price that BackBless checks and charges.
        if (NewCrystal_Value < 2f)
        {
            Text_Cost_Reset_Bless.color = Color.red;
        }
        else
        {
            Text_Cost_Reset_Bless.color = Color.green;
        }
    }
    /// <summary>
    /// Trades 2 crystals for one free bless by lowering UnitForResetBless's BlessLevel by one;
    /// nothing happens with fewer than 2 crystals or a level of 0. Example: 5 crystals at
    /// BlessLevel 1 leave 3 crystals, level 0 and Free_Bless one higher, and each change is saved
    /// at once.
    /// </summary>
    public void BackBless()
    {
        Units UnitBless = UnitForResetBless.GetComponent<Units>();
        if (NewCrystal_Value >= 2 && UnitBless.BlessLevel >= 1)
        {
            Free_Bless++;
            NewCrystal_Value = NewCrystal_Value - 2;
            CheckTextBlessCost();
            double d_crystal = NewCrystal_Value;
            Text_Crystal.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(System.Math.Ceiling(d_crystal)));
            ObscuredPrefs.SetDouble("NewCrystal_Value", System.Math.Round(NewCrystal_Value));
            ObscuredPrefs.SetInt("Free_Bless", Free_Bless);
            int free_b = Free_Bless;
            UnusedBless.text = "" + string.Format("{0:#,###0}", free_b);
            RootUnusedBless.text = "" + string.Format("{0:#,###0}", free_b);
            // Free_Bless has just been increased, so the buy label is set green.
            if (Text_Buy_Bless.color != Color.green)
            {
                Text_Buy_Bless.color = Color.green;
            }
            UnitBless.BlessLevel -= 1;
            // Each unit's level is stored under BlessLevel_ followed by its Number.
            ObscuredPrefs.SetInt("BlessLevel_" + UnitBless.Number, UnitBless.BlessLevel);
            UnitBless.ChangeBlessView();
            // At level 0 the current panel is moved off-screen, OpenPanel switches to
            // Panel_after_resetBless, and the unit's card returns to its unblessed look; OpenPanel
            // must not be null at this point.
            if (UnitBless.BlessLevel == 0)
            {
                OpenPanel.transform.position = new Vector3(1600f, 1000f, 0f);
                OpenPanel = Panel_after_resetBless;
                UnitBless.Bles_Coll.enabled = false;
                UnitBless.BlessIcon.enabled = false;
                UnitBless.NameUnit.color = Color.white;
                UnitBless.NameUnit.effectColor = Color.black;
                UnitBless.Background.color = new Color(1f, 0.86f, 0.55f);
                UnitBless.Background.width = 526;
                UnitBless.Background.height = 153;
                UnitBless.Text_BlessLevel.text = "";
                UnitBless.Background.spriteName = "Window";
                UnitBless.Background.MarkAsChanged();
                UnitBless.Text_BlessPercent.text = "";
            }
        }
    }
    /// <summary>
    /// Runs only when CanRestart is set. Converts Earned_Crystal into spendable crystals, sets run
    /// progress, upgrades, skill timers and unit levels back to start values, saves everything and
    /// reloads scene index 3 so that Awake rebuilds the state from the new prefs. Talents,
    /// Free_Bless, UsedCrystal, MaxLevel and the kill statistics are not changed here.
    /// </summary>
    public void Restart()
    {
        if (CanRestart)
        {
            NGUITools.SetActive(Tab_1, true);
            Tab_1.GetComponent<Tab>().PressTab();
            NumberOfBoss = 1;
            // Crystals earned this run are added before Earned_Crystal is zeroed, so 40 waiting
            // crystals on a balance of 10 leave 50.
            NewCrystal_Value = NewCrystal_Value + Earned_Crystal;
            Gold = 0;
            // The new run starts with Talant_13_number gold.
            Gold += Talant_13_number;
            SaveGold = Gold.ToString();
            CurrentMonsterKill = 0;
            Earned_Crystal = 0;
            LocationComplete = 0;
            CurrentLocation = 1;
            Talant_Cost_Slot = 1;
            TotalRestart += 1;
            BuyUnits = 0;
            CritDamage = 10;
            ChanceCrit = 0;
            UpgradeMoney = 1;
            PercentClickDamage = 0;
            UpgradeDPSForAll = 1;
            UpgradeClickDamage = 1;
            Timer_idle_combo = false;
            TimerTalantCombo = 0;
            CanRestart = false;
            CheckNeedBuyUnit_ForEarnedCrystal = 0;
            ObscuredPrefs.SetInt("NumberOfBoss", 1);
            ObscuredPrefs.SetDouble("NewCrystal_Value", System.Math.Round(NewCrystal_Value));
            ObscuredPrefs.SetString("Gold", "" + SaveGold);
            ObscuredPrefs.SetInt("CurrentMonsterKill", 0);
            ObscuredPrefs.SetDouble("Earned_Crystal_New", 0);
            ObscuredPrefs.SetInt("LocationComplete", 0);
            ObscuredPrefs.SetInt("CurrentLocation", 1);
            ObscuredPrefs.SetInt("Talant_Cost_Slot", 1);
            ObscuredPrefs.SetInt("TotalRestart", TotalRestart);
            ObscuredPrefs.SetInt("BuyUnits", 0);
            ObscuredPrefs.SetDouble("CritDamage", 10);
            ObscuredPrefs.SetDouble("ChanceCrit", 0);
            ObscuredPrefs.SetDouble("UpgradeMoney", 1);
            ObscuredPrefs.SetDouble("PercentClickDamage", 0);
            ObscuredPrefs.SetDouble("UpgradeDPSForAll", 1);
            ObscuredPrefs.SetDouble("UpgradeClickDamage", 1);
            ObscuredPrefs.SetBool("CanRestart", false);
            // All cooldowns and active skills are cleared, so every skill is ready after the
            // reload.
            Current_Timer_Skill_9 = 0;
            Current_Timer_Skill_8 = 0;
            Current_Timer_Skill_7 = 0;
            Current_Timer_Skill_6 = 0;
            Current_Timer_Skill_5 = 0;
            Current_Timer_Skill_4 = 0;
            Current_Timer_Skill_3 = 0;
            Current_Timer_Skill_2 = 0;
            Current_Timer_Skill_1 = 0;
            WaitRestoreSkill_9 = false;
            WaitRestoreSkill_8 = false;
            WaitRestoreSkill_7 = false;
            WaitRestoreSkill_6 = false;
            WaitRestoreSkill_5 = false;
            WaitRestoreSkill_4 = false;
            WaitRestoreSkill_3 = false;
            WaitRestoreSkill_2 = false;
            WaitRestoreSkill_1 = false;
            Skill_Active_9 = false;
            Skill_Active_7 = false;
            Skill_Active_6 = false;
            Skill_Active_5 = false;
            Skill_Active_4 = false;
            Skill_Active_3 = false;
            Skill_Active_2 = false;
            Skill_Active_1 = false;
            Skill_2_Effect = 1;
            Skill_3_Effect = 0;
            Skill_4_Effect = 1;
            Skill_6_Effect = 1;
            Skill_7_Effect = 1;
            Skill_8_Effect = 0;
            ObscuredPrefs.SetDouble("Skill_6_Effect", 1f);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_1", 0f);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_2", 0f);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_3", 0f);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_4", 0f);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_5", 0f);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_6", 0f);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_7", 0f);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_8", 0f);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_9", 0f);
            AchBonusDps = 1;
            // FindGameObjectsWithTag returns only active objects tagged Units, so the per-unit
            // fields and keys below are reset for those objects only.
            foreach (var item in GameObject.FindGameObjectsWithTag("Units"))
            {
                if (item.GetComponent<Units>().haveSkill)
                {
                    ObscuredPrefs.SetBool("BuySkill_" + item.GetComponent<Units>().Number, false);
                }
                item.GetComponent<Units>().PercentLevelUpgradeDPS = 1;
                item.GetComponent<Units>().LevelUpgradeDPS = 0;
                item.GetComponent<Units>().Higher_level = 0;
                item.GetComponent<Units>().UpgradeDps = 1;
                item.GetComponent<Units>().Level = 0;
                item.GetComponent<Units>().NeedCheckHide = true;
                item.GetComponent<Units>().hide = true;
                ObscuredPrefs.SetInt("Level_Unit_" + item.GetComponent<Units>().Number, 0);
                ObscuredPrefs.SetBool("Upgrade_1_Complete_" + item.GetComponent<Units>().Number, false);
                ObscuredPrefs.SetBool("Upgrade_2_Complete_" + item.GetComponent<Units>().Number, false);
                ObscuredPrefs.SetBool("Upgrade_3_Complete_" + item.GetComponent<Units>().Number, false);
                ObscuredPrefs.SetBool("Upgrade_4_Complete_" + item.GetComponent<Units>().Number, false);
                ObscuredPrefs.SetBool("Upgrade_5_Complete_" + item.GetComponent<Units>().Number, false);
                ObscuredPrefs.SetBool("Upgrade_6_Complete_" + item.GetComponent<Units>().Number, false);
                ObscuredPrefs.SetBool("Upgrade_7_Complete_" + item.GetComponent<Units>().Number, false);
                ObscuredPrefs.SetFloat("Higher_level_" + item.GetComponent<Units>().Number, 0);
                ObscuredPrefs.SetDouble("UpgradeDps_" + item.GetComponent<Units>().Number, 1);
                ObscuredPrefs.SetBool("NeedCheckHide_" + item.GetComponent<Units>().Number, true);
                ObscuredPrefs.SetBool("hide_" + item.GetComponent<Units>().Number, true);
            }
            // Deletes both boss keys for levels 100, 105 and on through 2500, 481 levels in all,
            // since 2505 is excluded.
            for (int i = 100; i < 2505; i += 5)
            {
                ObscuredPrefs.DeleteKey("Boss_Kill_lvl_" + i);
                ObscuredPrefs.DeleteKey("Boss_Crystal_lvl_" + i);
            }
            // Prefs must be flushed before the reload, because Awake reads them straight back.
            ObscuredPrefs.Save();
            Application.LoadLevel(3);
        }
    }
    /// <summary>
    /// Signs in through Play Games when not yet authenticated. On success it saves the connected
    /// flag, runs the achievement check, then finishes the caller's request by code: 1 shows
    /// achievements, 2 the leaderboard, 3 saves to the cloud, 4 loads from it, and 0 does nothing
    /// more. On failure nothing is changed; the callback runs asynchronously.
    /// </summary>
    public void ConnectGameCenter(int connect)
    {
        PlayGamesPlatform.Activate();
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    ObscuredPrefs.SetBool("ServicesConnect", true);
                    ServicesConnected = true;
                    GetComponent<CheckAch>().CheckAchievement();
                    if (connect == 1)
                    {
                        ShowAchievement();
                    }
                    else if (connect == 2)
                    {
                        ShowLeader();
                    }
                    else if (connect == 3)
                    {
                        GetComponent<SaveLoadCloudGoogle>().SaveState();
                    }
                    else if (connect == 4)
                    {
                        GetComponent<SaveLoadCloudGoogle>().LoadState();
                    }
                }
            });
        }
        else
        {
            // When already authenticated only the flag is set; the requested action is not run
            // here, and the next call of the same button finds ServicesConnected true and performs
            // it.
            ObscuredPrefs.SetBool("ServicesConnect", true);
            ServicesConnected = true;
        }

    }
    /// <summary>
    /// The achievement check runs before the UI opens, in both this path and the sign-in callback.
    /// </summary>
    public void ShowAchievement()
    {
        if (!ServicesConnected)
        {
            ConnectGameCenter(1);
        }
        else
        {
            GetComponent<CheckAch>().CheckAchievement();
            Social.ShowAchievementsUI();
        }
    }
    public void ShowLeader()
    {
        if (!ServicesConnected)
        {
            ConnectGameCenter(2);
        }
        else
        {
            // The enchant score's result is ignored; the leaderboard UI opens from the max-level
            // report's callback whether or not that report succeeded.
            Social.ReportScore(Enchante_Table.Max_Enchant, "LEADERBOARD_ID_MAX_ENCHANT", (bool success) =>
            {
            });
            Social.ReportScore(MaxLevel, "LEADERBOARD_ID_MAX_LEVEL", (bool success) =>
            {
                Social.ShowLeaderboardUI();
            });
        }
    }
    /// <summary>
    /// Saves to the cloud, or signs in first with code 3 so the callback saves.
    /// </summary>
    public void SaveCloud()
    {
        if (!ServicesConnected)
        {
            ConnectGameCenter(3);
        }
        else
        {
            GetComponent<SaveLoadCloudGoogle>().SaveState();
        }
    }
    /// <summary>
    /// Loads from the cloud, or signs in first with code 4 so the callback loads.
    /// </summary>
    public void LoadCloud()
    {
        if (!ServicesConnected)
        {
            ConnectGameCenter(4);
        }
        else
        {
            GetComponent<SaveLoadCloudGoogle>().LoadState();
        }
    }
    /// <summary>
    /// Saves before quitting, so state from the last autosave interval is not lost.
    /// </summary>
    public void Exit()
    {
        Save();
        Application.Quit();
    }

    void OnInjectuinDetected()
    {

    }
    void OnApplicationPause()
    {
        // Saves each time Unity sends this message.
        Save();
    }
    void OnSpeedHackDetected()
    {

    }
    /// <summary>
    /// Any focus change, gained or lost, cancels a running combo and recomputes DPS and click
    /// damage without it.
    /// </summary>
    void OnApplicationFocus(bool hasFocus)
    {
        paused = hasFocus;
        Combo_value_total = 1;
        TimerTalantCombo = 0;
        Text_Damage_Click.color = Color.white;
        Text_Dps.color = Color.white;
        Timer_idle_combo = false;
        DpsCheck(AllUnits[1]);
    }
}
