/*
 * Unlocks achievements numbered 0 to 76 by comparing game counters against fixed thresholds, saves
 * each unlock, grants its reward and reports it to the platform's social service. Awake reads each
 * achievement's saved flag by its array index, applies the rewards of entries already open, and
 * tints icons white or dark gray. FixedUpdate then polls on a timer. It tests only locked entries
 * through a switch on the same index, and on success saves the flag, whitens the icon, calls
 * AddReward and has every unit and the shared statistics object recompute damage. CheckAchievement
 * is a separate pass that only reports every met threshold, without touching local state. The
 * array index links the scene object, the saved key, the switch case and the reported ID string.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// As a MonoBehaviour, Unity calls Awake once when the component loads and FixedUpdate on every
/// physics step. Both read the Achievements array, so it must be filled before Awake runs.
/// </summary>
public class CheckAch : MonoBehaviour {

    GameCenter gameCenter;

    void Awake()
    {
        // Caches the Game_Statistic component found on the object held in the static
        // Game_Statistic.Camera member. FixedUpdate needs it later for AllUnits and DpsCheck when
        // an achievement unlocks. Game_Statistic.Camera must already be set when this Awake runs,
        // because a null reference here would throw. Unity does not guarantee the order of Awake
        // calls across objects.
        GS = Game_Statistic.Camera.GetComponent<Game_Statistic>();
        // Walks every achievement object. The bound written as <= Length - 1 is the same as i <
        // Length, so an empty array skips the loop. Index i is the achievement number: it forms
        // the saved key here and must match the switch case that tests it in FixedUpdate.
        for (int i = 0; i <= Achievements.Length - 1; i++)
        {
            // Every element must carry an Achievements component; otherwise GetComponent returns
            // null and reading open on the next line throws. The field ac is scratch shared by
            // Awake and FixedUpdate, so it holds no meaning between calls.
            ac = Achievements[i].GetComponent<Achievements>();
            // Restores the unlock flag from the key "Achievement_" plus the index, for example
            // "Achievement_5". A key never written yields the default false, so a fresh install
            // starts with every entry locked. FixedUpdate writes the same key on unlock, so
            // changing the prefix on one side alone would lose every saved unlock.
            ac.open = ObscuredPrefs.GetBool("Achievement_" + i, false);
            if (ac.open == true)
            {
                // Rewards of open achievements are applied here on every load, once per open
                // entry. FixedUpdate skips open entries and calls AddReward only at the moment of
                // unlock, so an entry's reward is granted once per load or once at unlock.
                ac.AddReward();
                // White marks an unlocked icon, the same tint FixedUpdate sets when it unlocks an
                // entry during play.
                ac.Icon.color = Color.white;
            }
            else
            {
                // Locked icons get a dark gray with each colour channel at 0.15, and alpha at the
                // constructor's default of 1. This tint stays until FixedUpdate unlocks the entry.
                ac.Icon.color = new Color(0.15f, 0.15f, 0.15f);
            }
        }
        gameCenter = new GameCenter();
    }

    /// <summary>
    /// Scene objects, one per achievement, in achievement-number order. Element i is loaded from
    /// key "Achievement_" plus i, tested by case i of the switch in FixedUpdate, and reported with
    /// the ID string ending in i. Reordering the array moves saved flags and conditions onto
    /// different objects. Elements past index 76 have no switch case and can never unlock from
    /// FixedUpdate.
    /// </summary>
    public GameObject[] Achievements;
    Achievements ac;
    /// <summary>
    /// Per-entry result of the switch. It is cleared before each entry is tested and set only by
    /// the case whose threshold is met. The unlock block after the switch acts on it.
    /// </summary>
    bool canWork;
    /// <summary>
    /// Statistics component found in Awake. It is used only inside the unlock block of FixedUpdate,
    /// for the unit list and the DPS recalculation.
    /// </summary>
    private Game_Statistic GS;
    /// <summary>
    /// Seconds left until the next achievement pass. Starting at 1 makes the first pass come about
    /// one second in. After that each pass resets it to 2, so checks run roughly every two seconds
    /// rather than on every physics step.
    /// </summary>
    private float Timer = 1f;
    /// <summary>
    /// Scratch text holding the most recently formatted DPS or gold value for the digit-count
    /// tests.
    /// </summary>
    string digits;
    
    /// <summary>
    /// Polls for newly met achievement conditions on a countdown rather than every physics step,
    /// since each pass loops over the whole array and some cases format large numbers as strings.
    /// Only locked entries are tested. A met condition therefore unlocks, saves and rewards an
    /// entry at most once while its open flag stays true, and later passes skip it.
    /// </summary>
    void FixedUpdate()
    {
        // Timer drops below zero only for the moment before it is reset to 2 in the same branch.
        // So after the first countdown this guard holds on every call, and the countdown keeps
        // running indefinitely.
        if (Timer >= 0)
        {
            // Inside FixedUpdate, Unity's Time.deltaTime returns the fixed timestep, so the
            // countdown drops by one step per call. Example: with a 0.02 second step, the initial
            // 1 second reaches zero after about 50 calls.
            Timer -= Time.deltaTime;
            if (Timer <= 0)
            {
                // The timer is reset before the loop, so the interval does not depend on what the
                // pass finds. Any overshoot below zero is dropped rather than carried into the
                // next interval.
                Timer = 2f;
                // One pass covers every entry in array order. Several achievements whose
                // thresholds are met together all unlock in the same pass, each running its own
                // unlock block.
                for (int i = 0; i <= Achievements.Length - 1; i++)
                {
                    // The component is fetched again on each pass rather than cached, so every
                    // element must still have an Achievements component on every pass, not just at
                    // Awake.
                    ac = Achievements[i].GetComponent<Achievements>();
                    // Cleared for every entry so that a true left by the previous entry cannot
                    // unlock this one. An index with no matching case leaves it false.
                    canWork = false;
                    // Open entries are skipped entirely: their conditions are not retested,
                    // nothing is reported for them from here, and their reward is not granted a
                    // second time during play.
                    if (ac.open == false)
                    {
                        // Each case tests one achievement by index. Within one counter the
                        // thresholds rise with the index, so a large value passes every lower tier
                        // too. Example: 600000 clicks meets cases 0 to 3 (1000, 10000, 100000,
                        // 500000) in the same pass, but not case 4, which needs 1000000. An index
                        // with no case, 77 or above, falls through with canWork still false.
                        switch (i)
                        {
                            case 0:
                                // Case 0 needs at least 1000 clicks. The comparison is inclusive,
                                // so exactly 1000 unlocks it.
                                if (Game_Statistic.Clicks >= 1000)
                                {
                                    canWork = true;
                                    // Full completion (100 percent) is reported only when the
                                    // local user is signed in, and the callback ignores the
                                    // success flag. The local unlock after the switch happens
                                    // either way, and once the entry is open this method never
                                    // reports it again. CheckAchievement is the pass that reports
                                    // every met threshold regardless of local flags.
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_0", 100.0f, (bool success) => {});
                                }
                                break;
                            case 1:
                                // Each higher click tier has its own case and its own loop
                                // iteration. A jump past both 1000 and 10000 between passes
                                // unlocks both, one after the other, in the same pass.
                                if (Game_Statistic.Clicks >= 10000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0f, (bool success) => {});
                                }
                                break;
                            case 2:
                                if (Game_Statistic.Clicks >= 100000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0f, (bool success) => {});
                                }
                                break;
                            case 3:
                                if (Game_Statistic.Clicks >= 500000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_3", 100.0f, (bool success) => {});
                                }
                                break;
                            case 4:
                                if (Game_Statistic.Clicks >= 1000000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_4", 100.0f, (bool success) => {});
                                }
                                break;
                            case 5:
                                // The DPS tiers compare the length of the value formatted with
                                // "F0", which rounds to no decimals. For a non-negative value,
                                // length n means a rounded value of at least 10^(n-1). Example:
                                // 123456.4 formats as "123456", length 6, and meets this case;
                                // 99999.4 gives "99999", length 5, and does not.
                                digits = Game_Statistic.Dps_CopyForText.ToString("F0");
                                // Length 6 means a rounded DPS of at least 100,000, that is 10^5.
                                if (digits.Length >= 6)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_5", 100.0f, (bool success) => {});
                                }
                                break;
                            case 6:
                                digits = Game_Statistic.Dps_CopyForText.ToString("F0");
                                // Length 12 needs a rounded DPS of at least 10^11. The text is
                                // rebuilt in each DPS case, but a pass runs only one case per
                                // entry.
                                if (digits.Length >= 12)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_6", 100.0f, (bool success) => {});
                                }
                                break;
                            case 7:
                                digits = Game_Statistic.Dps_CopyForText.ToString("F0");
                                // Length 17 needs at least 10^16. The DPS tiers rise by five
                                // digits from 12 to 17 and from 17 to 22, then by six digits, a
                                // factor of a million, from 22 up to 58.
                                if (digits.Length >= 17)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_7", 100.0f, (bool success) => {});
                                }
                                break;
                            case 8:
                                digits = Game_Statistic.Dps_CopyForText.ToString("F0");
                                if (digits.Length >= 22)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_8", 100.0f, (bool success) => {});
                                }
                                break;
                            case 9:
                                digits = Game_Statistic.Dps_CopyForText.ToString("F0");
                                // Length 28 needs a rounded DPS of at least 10^27.
                                if (digits.Length >= 28)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_9", 100.0f, (bool success) => {});
                                }
                                break;
                            case 10:
                                digits = Game_Statistic.Dps_CopyForText.ToString("F0");
                                if (digits.Length >= 34)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_10", 100.0f, (bool success) => {});
                                }
                                break;
                            case 11:
                                digits = Game_Statistic.Dps_CopyForText.ToString("F0");
                                if (digits.Length >= 40)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_11", 100.0f, (bool success) => {});
                                }
                                break;
                            case 12:
                                digits = Game_Statistic.Dps_CopyForText.ToString("F0");
                                if (digits.Length >= 46)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_12", 100.0f, (bool success) => {});
                                }
                                break;
                            case 13:
                                digits = Game_Statistic.Dps_CopyForText.ToString("F0");
                                if (digits.Length >= 52)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_13", 100.0f, (bool success) => {});
                                }
                                break;
                            case 14:
                                digits = Game_Statistic.Dps_CopyForText.ToString("F0");
                                // The highest DPS tier, length 58, needs a rounded DPS of at least
                                // 10^57.
                                if (digits.Length >= 58)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_14", 100.0f, (bool success) => {});
                                }
                                break;
                            case 15:
                                // Location tiers read Game_Statistic.LocationComplete directly,
                                // with inclusive thresholds rising from 10 at case 15 to 2000 at
                                // case 30.
                                if (Game_Statistic.LocationComplete >= 10)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_15", 100.0f, (bool success) => {});
                                }
                                break;
                            case 16:
                                if (Game_Statistic.LocationComplete >= 25)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_16", 100.0f, (bool success) => {});
                                }
                                break;
                            case 17:
                                if (Game_Statistic.LocationComplete >= 50)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_17", 100.0f, (bool success) => {});
                                }
                                break;
                            case 18:
                                if (Game_Statistic.LocationComplete >= 100)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_18", 100.0f, (bool success) => {});
                                }
                                break;
                            case 19:
                                if (Game_Statistic.LocationComplete >= 120)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_19", 100.0f, (bool success) => {});
                                }
                                break;
                            case 20:
                                if (Game_Statistic.LocationComplete >= 160)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_20", 100.0f, (bool success) => {});
                                }
                                break;
                            case 21:
                                if (Game_Statistic.LocationComplete >= 200)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_21", 100.0f, (bool success) => {});
                                }
                                break;
                            case 22:
                                if (Game_Statistic.LocationComplete >= 400)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_22", 100.0f, (bool success) => {});
                                }
                                break;
                            case 23:
                                if (Game_Statistic.LocationComplete >= 600)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_23", 100.0f, (bool success) => {});
                                }
                                break;
                            case 24:
                                if (Game_Statistic.LocationComplete >= 800)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_24", 100.0f, (bool success) => {});
                                }
                                break;
                            case 25:
                                if (Game_Statistic.LocationComplete >= 1000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_25", 100.0f, (bool success) => {});
                                }
                                break;
                            case 26:
                                if (Game_Statistic.LocationComplete >= 1200)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_26", 100.0f, (bool success) => {});
                                }
                                break;
                            case 27:
                                if (Game_Statistic.LocationComplete >= 1400)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_27", 100.0f, (bool success) => {});
                                }
                                break;
                            case 28:
                                if (Game_Statistic.LocationComplete >= 1600)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_28", 100.0f, (bool success) => {});
                                }
                                break;
                            case 29:
                                if (Game_Statistic.LocationComplete >= 1800)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_29", 100.0f, (bool success) => {});
                                }
                                break;
                            case 30:
                                if (Game_Statistic.LocationComplete >= 2000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_30", 100.0f, (bool success) => {});
                                }
                                break;
                            case 31:
                                // Restart tiers start at a single restart: a TotalRestart of 1 or
                                // more unlocks case 31, and the last restart tier, case 35, needs
                                // 25.
                                if (Game_Statistic.TotalRestart >= 1)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_31", 100.0f, (bool success) => {});
                                }
                                break;
                            case 32:
                                if (Game_Statistic.TotalRestart >= 3)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_32", 100.0f, (bool success) => {});
                                }
                                break;
                            case 33:
                                if (Game_Statistic.TotalRestart >= 5)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_33", 100.0f, (bool success) => {});
                                }
                                break;
                            case 34:
                                if (Game_Statistic.TotalRestart >= 10)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_34", 100.0f, (bool success) => {});
                                }
                                break;
                            case 35:
                                if (Game_Statistic.TotalRestart >= 25)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_35", 100.0f, (bool success) => {});
                                }
                                break;
                            case 36:
                                // Monster kill tiers run from 100 to 1,500,000 across cases 36 to
                                // 41. The last step is 1.5 times the previous threshold rather
                                // than another factor of ten.
                                if (Game_Statistic.MonsterKills >= 100)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_36", 100.0f, (bool success) => {});
                                }
                                break;
                            case 37:
                                if (Game_Statistic.MonsterKills >= 1000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_37", 100.0f, (bool success) => {});
                                }
                                break;
                            case 38:
                                if (Game_Statistic.MonsterKills >= 10000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_38", 100.0f, (bool success) => {});
                                }
                                break;
                            case 39:
                                if (Game_Statistic.MonsterKills >= 100000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_39", 100.0f, (bool success) => {});
                                }
                                break;
                            case 40:
                                if (Game_Statistic.MonsterKills >= 1000000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_40", 100.0f, (bool success) => {});
                                }
                                break;
                            case 41:
                                if (Game_Statistic.MonsterKills >= 1500000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_41", 100.0f, (bool success) => {});
                                }
                                break;
                            case 42:
                                // MonsterBuy tiers cover cases 42 to 47, with thresholds from 100
                                // up to 1,000,000.
                                if (Game_Statistic.MonsterBuy >= 100)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_42", 100.0f, (bool success) => {});
                                }
                                break;
                            case 43:
                                if (Game_Statistic.MonsterBuy >= 1000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_43", 100.0f, (bool success) => {});
                                }
                                break;
                            case 44:
                                if (Game_Statistic.MonsterBuy >= 10000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_44", 100.0f, (bool success) => {});
                                }
                                break;
                            case 45:
                                if (Game_Statistic.MonsterBuy >= 100000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_45", 100.0f, (bool success) => {});
                                }
                                break;
                            case 46:
                                if (Game_Statistic.MonsterBuy >= 500000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_46", 100.0f, (bool success) => {});
                                }
                                break;
                            case 47:
                                if (Game_Statistic.MonsterBuy >= 1000000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_47", 100.0f, (bool success) => {});
                                }
                                break;
                            case 48:
                                // Boss kill tiers grow by a factor of ten at each step, from 10 at
                                // case 48 to 100000 at case 52.
                                if (Game_Statistic.BossKilled >= 10)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_48", 100.0f, (bool success) => {});
                                }
                                break;
                            case 49:
                                if (Game_Statistic.BossKilled >= 100)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_49", 100.0f, (bool success) => {});
                                }
                                break;
                            case 50:
                                if (Game_Statistic.BossKilled >= 1000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_50", 100.0f, (bool success) => {});
                                }
                                break;
                            case 51:
                                if (Game_Statistic.BossKilled >= 10000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_51", 100.0f, (bool success) => {});
                                }
                                break;
                            case 52:
                                if (Game_Statistic.BossKilled >= 100000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_52", 100.0f, (bool success) => {});
                                }
                                break;
                            case 53:
                                // Gold uses the same digit-count rule, with the text held in digits.
                                // Length 10 means rounded gold of at least 1,000,000,000 (10^9).
                                // The last tier, 81 digits, needs 10^80.
                                digits = Game_Statistic.Gold.ToString("F0");
                                if (digits.Length >= 10)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_53", 100.0f, (bool success) => {});
                                }
                                break;
                            case 54:
                                digits = Game_Statistic.Gold.ToString("F0");
                                // Length 16 means a rounded gold value of at least 10^15. Gold
                                // tiers rise by six digits at each step except the five-digit step
                                // from 16 to 21.
                                if (digits.Length >= 16)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_54", 100.0f, (bool success) => {});
                                }
                                break;
                            case 55:
                                digits = Game_Statistic.Gold.ToString("F0");
                                if (digits.Length >= 21)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_55", 100.0f, (bool success) => {});
                                }
                                break;
                            case 56:
                                digits = Game_Statistic.Gold.ToString("F0");
                                if (digits.Length >= 27)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_56", 100.0f, (bool success) => {});
                                }
                                break;
                            case 57:
                                digits = Game_Statistic.Gold.ToString("F0");
                                if (digits.Length >= 33)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_57", 100.0f, (bool success) => {});
                                }
                                break;
                            case 58:
                                digits = Game_Statistic.Gold.ToString("F0");
                                if (digits.Length >= 39)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_58", 100.0f, (bool success) => {});
                                }
                                break;
                            case 59:
                                digits = Game_Statistic.Gold.ToString("F0");
                                if (digits.Length >= 45)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_59", 100.0f, (bool success) => {});
                                }
                                break;
                            case 60:
                                digits = Game_Statistic.Gold.ToString("F0");
                                if (digits.Length >= 51)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_60", 100.0f, (bool success) => {});
                                }
                                break;
                            case 61:
                                digits = Game_Statistic.Gold.ToString("F0");
                                if (digits.Length >= 57)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_61", 100.0f, (bool success) => {});
                                }
                                break;
                            case 62:
                                digits = Game_Statistic.Gold.ToString("F0");
                                if (digits.Length >= 63)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_62", 100.0f, (bool success) => {});
                                }
                                break;
                            case 63:
                                digits = Game_Statistic.Gold.ToString("F0");
                                if (digits.Length >= 69)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_63", 100.0f, (bool success) => {});
                                }
                                break;
                            case 64:
                                digits = Game_Statistic.Gold.ToString("F0");
                                if (digits.Length >= 75)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_64", 100.0f, (bool success) => {});
                                }
                                break;
                            case 65:
                                digits = Game_Statistic.Gold.ToString("F0");
                                if (digits.Length >= 81)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_65", 100.0f, (bool success) => {});
                                }
                                break;
                            case 66:
                                // Treasure chest tiers, cases 66 and 67, need 5000 and 10000 chest
                                // kills.
                                if (Game_Statistic.TreasureChestKills >= 5000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_66", 100.0f, (bool success) => {});
                                }
                                break;
                            case 67:
                                if (Game_Statistic.TreasureChestKills >= 10000)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_67", 100.0f, (bool success) => {});
                                }
                                break;
                            case 68:
                                // Enchantment tiers compare the static Enchante_Table.Max_Enchant
                                // against 8, 12, 15 and 21 for cases 68 to 71.
                                if (Enchante_Table.Max_Enchant >= 8)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_68", 100.0f, (bool success) => {});
                                }
                                break;
                            case 69:
                                if (Enchante_Table.Max_Enchant >= 12)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_69", 100.0f, (bool success) => {});
                                }
                                break;
                            case 70:
                                if (Enchante_Table.Max_Enchant >= 15)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_70", 100.0f, (bool success) => {});
                                }
                                break;
                            case 71:
                                if (Enchante_Table.Max_Enchant >= 21)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_71", 100.0f, (bool success) => {});
                                }
                                break;
                            case 72:
                                // Video tiers read the static VideoPlay.TotalVideoPlay and need 5,
                                // 50, 100, 200 and 300 for cases 72 to 76. Case 76 is the last
                                // index any case handles.
                                if (VideoPlay.TotalVideoPlay >= 5)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_72", 100.0f, (bool success) => {});
                                }
                                break;
                            case 73:
                                if (VideoPlay.TotalVideoPlay >= 50)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_73", 100.0f, (bool success) => {});
                                }
                                break;
                            case 74:
                                if (VideoPlay.TotalVideoPlay >= 100)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_74", 100.0f, (bool success) => {});
                                }
                                break;
                            case 75:
                                if (VideoPlay.TotalVideoPlay >= 200)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_75", 100.0f, (bool success) => {});
                                }
                                break;
                            case 76:
                                if (VideoPlay.TotalVideoPlay >= 300)
                                {
                                    canWork = true;
                                    if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_76", 100.0f, (bool success) => {});
                                }
                                break;
                        }
                        // Runs only for the locked entry whose case just passed, in the same
                        // iteration, so ac and i still refer to that entry. If nothing matched,
                        // nothing changes and the entry is tested again on the next pass about two
                        // seconds later.
                        if (canWork == true)
                        {
                            // Setting open first makes later passes skip this entry, and this same
                            // value is the one written to the saved key below.
                            ac.open = true;
                            // Saved under the key Awake reads, so the unlock survives a restart.
                            // On the next load Awake applies the reward and white tint for it
                            // again.
                            ObscuredPrefs.SetBool("Achievement_" + i, ac.open);
                            ac.Icon.color = Color.white;
                            // AddReward runs before the damage recalculation below, so whatever it
                            // changes is already in place when the units recompute.
                            ac.AddReward();

                            // Every entry in GS.AllUnits must carry a Units component, because
                            // CheckDamage is called on each one after any unlock.
                            foreach (GameObject unit in GS.AllUnits)
                            {
                                unit.GetComponent<Units>().CheckDamage();
                            }
                            // DpsCheck receives the element at index 1, so GS.AllUnits needs at
                            // least two entries. It runs once per unlocked achievement, so three
                            // unlocks in one pass call it three times.
                            GS.DpsCheck(GS.AllUnits[1]);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reports to the social service every achievement whose threshold is met right now, using the
    /// same thresholds and ID strings as the switch in FixedUpdate. It neither reads nor writes the
    /// open flags, saved keys, icons or rewards. Each call repeats the reports for all met tiers,
    /// including ones reported before, and each report still needs a signed-in local user, checked
    /// line by line.
    /// </summary>
    public void CheckAchievement()
    {
        // Click tiers. Unlike the switch, every line runs on every call, so a click count of
        // 1,000,000 or more reports all five tiers at once.
        if (Game_Statistic.Clicks >= 1000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_0", 100.0f, (bool success) => {}); }
        if (Game_Statistic.Clicks >= 10000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0f, (bool success) => {}); }
        if (Game_Statistic.Clicks >= 100000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0f, (bool success) => {}); }
        if (Game_Statistic.Clicks >= 500000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_3", 100.0f, (bool success) => {}); }
        if (Game_Statistic.Clicks >= 1000000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_4", 100.0f, (bool success) => {}); }
        
        // Each DPS line formats the current value again into the shared digits field before
        // comparing. The text is the same for all ten lines unless the value changes during the
        // call. Example: a rounded DPS of 10^12 has 13 digits and reports the tiers needing 6 and
        // 12.
        digits = Game_Statistic.Dps_CopyForText.ToString("F0");
        if (digits.Length >= 6) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_5", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Dps_CopyForText.ToString("F0");
        if (digits.Length >= 12) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_6", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Dps_CopyForText.ToString("F0");
        if (digits.Length >= 17) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_7", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Dps_CopyForText.ToString("F0");
        if (digits.Length >= 22) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_8", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Dps_CopyForText.ToString("F0");
        if (digits.Length >= 28) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_9", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Dps_CopyForText.ToString("F0");
        if (digits.Length >= 34) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_10", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Dps_CopyForText.ToString("F0");
        if (digits.Length >= 40) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_11", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Dps_CopyForText.ToString("F0");
        if (digits.Length >= 46) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_12", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Dps_CopyForText.ToString("F0");
        if (digits.Length >= 52) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_13", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Dps_CopyForText.ToString("F0");
        // The last DPS line, length 58, is the same top tier as case 14 in FixedUpdate.
        if (digits.Length >= 58) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_14", 100.0f, (bool success) => {}); }

        // Location tiers from 10 to 2000, reported under IDs 15 to 30, matching cases 15 to 30.
        if (Game_Statistic.LocationComplete >= 10) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_15", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 25) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_16", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 50) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_17", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 100) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_18", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 120) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_19", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 160) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_20", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 200) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_21", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 400) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_22", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 600) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_23", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 800) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_24", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 1000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_25", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 1200) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_26", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 1400) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_27", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 1600) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_28", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 1800) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_29", 100.0f, (bool success) => {}); }
        if (Game_Statistic.LocationComplete >= 2000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_30", 100.0f, (bool success) => {}); }

        // Restart tiers 1 to 25, reported under IDs 31 to 35.
        if (Game_Statistic.TotalRestart >= 1) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_31", 100.0f, (bool success) => {}); }
        if (Game_Statistic.TotalRestart >= 3) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_32", 100.0f, (bool success) => {}); }
        if (Game_Statistic.TotalRestart >= 5) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_33", 100.0f, (bool success) => {}); }
        if (Game_Statistic.TotalRestart >= 10) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_34", 100.0f, (bool success) => {}); }
        if (Game_Statistic.TotalRestart >= 25) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_35", 100.0f, (bool success) => {}); }

        // Monster kill tiers 100 to 1,500,000, reported under IDs 36 to 41.
        if (Game_Statistic.MonsterKills >= 100) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_36", 100.0f, (bool success) => {}); }
        if (Game_Statistic.MonsterKills >= 1000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_37", 100.0f, (bool success) => {}); }
        if (Game_Statistic.MonsterKills >= 10000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_38", 100.0f, (bool success) => {}); }
        if (Game_Statistic.MonsterKills >= 100000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_39", 100.0f, (bool success) => {}); }
        if (Game_Statistic.MonsterKills >= 1000000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_40", 100.0f, (bool success) => {}); }
        if (Game_Statistic.MonsterKills >= 1500000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_41", 100.0f, (bool success) => {}); }

        // MonsterBuy tiers 100 to 1,000,000, reported under IDs 42 to 47.
        if (Game_Statistic.MonsterBuy >= 100) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_42", 100.0f, (bool success) => {}); }
        if (Game_Statistic.MonsterBuy >= 1000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_43", 100.0f, (bool success) => {}); }
        if (Game_Statistic.MonsterBuy >= 10000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_44", 100.0f, (bool success) => {}); }
        if (Game_Statistic.MonsterBuy >= 100000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_45", 100.0f, (bool success) => {}); }
        if (Game_Statistic.MonsterBuy >= 500000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_46", 100.0f, (bool success) => {}); }
        if (Game_Statistic.MonsterBuy >= 1000000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_47", 100.0f, (bool success) => {}); }

        // Boss kill tiers 10 to 100000, reported under IDs 48 to 52.
        if (Game_Statistic.BossKilled >= 10) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_48", 100.0f, (bool success) => {}); }
        if (Game_Statistic.BossKilled >= 100) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_49", 100.0f, (bool success) => {}); }
        if (Game_Statistic.BossKilled >= 1000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_50", 100.0f, (bool success) => {}); }
        if (Game_Statistic.BossKilled >= 10000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_51", 100.0f, (bool success) => {}); }
        if (Game_Statistic.BossKilled >= 100000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_52", 100.0f, (bool success) => {}); }

        // Gold is formatted into the digits field here too. Length 10 means rounded gold of at least
        // 10^9, and each later tier follows the same digit-count rule up to 81.
        digits = Game_Statistic.Gold.ToString("F0");
        // Example: a rounded gold value of 5 × 10^15 formats to 16 characters and reports the
        // tiers needing 10 and 16. The tiers from 21 upward stay unreported.
        if (digits.Length >= 10) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_53", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Gold.ToString("F0");
        if (digits.Length >= 16) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_54", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Gold.ToString("F0");
        if (digits.Length >= 21) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_55", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Gold.ToString("F0");
        if (digits.Length >= 27) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_56", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Gold.ToString("F0");
        if (digits.Length >= 33) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_57", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Gold.ToString("F0");
        if (digits.Length >= 39) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_58", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Gold.ToString("F0");
        if (digits.Length >= 45) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_59", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Gold.ToString("F0");
        if (digits.Length >= 51) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_60", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Gold.ToString("F0");
        if (digits.Length >= 57) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_61", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Gold.ToString("F0");
        if (digits.Length >= 63) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_62", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Gold.ToString("F0");
        if (digits.Length >= 69) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_63", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Gold.ToString("F0");
        if (digits.Length >= 75) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_64", 100.0f, (bool success) => {}); }
        digits = Game_Statistic.Gold.ToString("F0");
        if (digits.Length >= 81) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_65", 100.0f, (bool success) => {}); }

        // Treasure chest tiers 5000 and 10000, reported under IDs 66 and 67.
        if (Game_Statistic.TreasureChestKills >= 5000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_66", 100.0f, (bool success) => {}); }
        if (Game_Statistic.TreasureChestKills >= 10000) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_67", 100.0f, (bool success) => {}); }

        // Enchantment tiers 8, 12, 15 and 21, read from the static Enchante_Table.Max_Enchant and
        // reported under IDs 68 to 71.
        if (Enchante_Table.Max_Enchant >= 8) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_68", 100.0f, (bool success) => {}); }
        if (Enchante_Table.Max_Enchant >= 12) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_69", 100.0f, (bool success) => {}); }
        if (Enchante_Table.Max_Enchant >= 15) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_70", 100.0f, (bool success) => {}); }
        if (Enchante_Table.Max_Enchant >= 21) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_71", 100.0f, (bool success) => {}); }

        // Video tiers 5 to 300, read from the static VideoPlay.TotalVideoPlay and reported under
        // IDs 72 to 76.
        if (VideoPlay.TotalVideoPlay >= 5) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_72", 100.0f, (bool success) => {}); }
        if (VideoPlay.TotalVideoPlay >= 50) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_73", 100.0f, (bool success) => {}); }
        if (VideoPlay.TotalVideoPlay >= 100) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_74", 100.0f, (bool success) => {}); }
        if (VideoPlay.TotalVideoPlay >= 200) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_75", 100.0f, (bool success) => {}); }
        // The final check. The method returns nothing and changes no local state.
        if (VideoPlay.TotalVideoPlay >= 300) { if (Social.localUser.authenticated == true) Social.ReportProgress("ACHIEVEMENT_ID_76", 100.0f, (bool success) => {}); }
    }
}
