/*
 * Grants a one-off gift fetched from a server and keeps a history of redeemed gift keys. Awake
 * restores the saved key count and keys into list_key_gift and the history labels, and Start then
 * runs CheckGift. CheckGift downloads a text file and parses six integer amounts and a key. It
 * applies the rewards only when the key is new and a history slot is free. Each reward goes into a
 * static counter on Game_Statistic or Enchante_Table, is saved through ObscuredPrefs and shown on
 * its label, and the key is then added to the saved history.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class Gift : MonoBehaviour
{
    public string urlCheckGift;
    /// <summary>
    /// Starts true and is cleared if the downloaded key is already in the history, which skips the
    /// whole reward block.
    /// </summary>
    public ObscuredBool getGift = true;
    /// <summary>
    /// Count of redeemed keys and also the index of the next free history slot.
    /// </summary>
    ObscuredInt number_gift;
    public ObscuredString[] list_key_gift;
    public UILabel[] label_history;

    void Awake()
    {
        // Both list_key_gift and label_history need at least number_gift entries, since the loop
        // indexes them up to the saved count.
        number_gift = ObscuredPrefs.GetInt("number_gift", 0);
        if (number_gift > 0)
        {
            for (int i = 0; i < number_gift; i++)
            {
                list_key_gift[i] = ObscuredPrefs.GetString("list_key_gift_" + i, string.Empty);
                label_history[i].text = i + 1 + ") " + list_key_gift[i];
            }
        }
    }

    void Start()
    {
        StartCoroutine(CheckGift());
    }

    IEnumerator CheckGift()
    {
        // The file name is built from urlCheckGift, the fixed text "fantasy_a_" and the id held in
        // the static id_flurry field.
        WWW link = new WWW(urlCheckGift + "fantasy_a_" + Flurry.id_flurry + ".txt");
        yield return link;

        if (link.error == null)
        {
            // Line endings are normalised so that a split on space and newline covers both
            // layouts. For example, "100 5 3 0 1 0 KEY" gives 100 crystals, 5 bless, 3 tickets, no
            // double, the pack, no offline and key "KEY". StringSplitOptions.None keeps empty
            // tokens, so a doubled space shifts the fields and a TryParse fails.
            string[] ArrayGift = link.text.Replace("\r\n", "\n").Replace("\r", "\n").Split(new string[] { " ", "\n" }, System.StringSplitOptions.None);
            int giftCrystal, giftBless, giftBilet, giftDouble, giftPack, giftOffline;
            // Fewer than seven tokens or any non-integer amount ends the coroutine without
            // granting anything.
            if (ArrayGift.Length < 7
                || !int.TryParse(ArrayGift[0], out giftCrystal)
                || !int.TryParse(ArrayGift[1], out giftBless)
                || !int.TryParse(ArrayGift[2], out giftBilet)
                || !int.TryParse(ArrayGift[3], out giftDouble)
                || !int.TryParse(ArrayGift[4], out giftPack)
                || !int.TryParse(ArrayGift[5], out giftOffline))
                yield break;
            // Makes sure the history slot the key will be written to exists in both arrays, so a
            // full history blocks further gifts.
            if (number_gift < 0 || number_gift >= list_key_gift.Length || number_gift >= label_history.Length)
                yield break;
            foreach (string list in list_key_gift)
                if (list == ArrayGift[6])
                    getGift = false;
            if (getGift)
            {
                Game_Statistic.NewCrystal_Value += giftCrystal;
                double CopyTextForCrystal = Game_Statistic.NewCrystal_Value;
                ObscuredPrefs.SetDouble("NewCrystal_Value", Game_Statistic.NewCrystal_Value);
                // The crystal total is rounded up before it is formatted for display.
                Game_Statistic.Camera.GetComponent<Game_Statistic>().Text_Crystal.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(System.Math.Ceiling(CopyTextForCrystal)));

                Game_Statistic.Free_Bless += giftBless;
                int CopyBlessForText = Game_Statistic.Free_Bless;
                ObscuredPrefs.SetInt("Free_Bless", Game_Statistic.Free_Bless);
                Game_Statistic.Camera.GetComponent<Game_Statistic>().UnusedBless.text = "" + string.Format("{0:#,###0}", CopyBlessForText);
                Game_Statistic.Camera.GetComponent<Game_Statistic>().RootUnusedBless.text = "" + string.Format("{0:#,###0}", CopyBlessForText);

                Enchante_Table.Lottery_Bilet += giftBilet;
                Enchante_Table.Copy_Lottery_Bilet += giftBilet;
                ObscuredPrefs.SetInt("Lottery_Bilet", Enchante_Table.Lottery_Bilet);
                ObscuredPrefs.SetInt("Copy_Lottery_Bilet", Enchante_Table.Copy_Lottery_Bilet);
                Enchante_Table.Et.Text_Loterry_Bilet.text = "" + Enchante_Table.Lottery_Bilet;

                // Each of the three unlocks applies only when its field is exactly 1 and it is not
                // already owned. Any other value leaves it alone.
                if (!Game_Statistic.MultiDouble && giftDouble == 1)
                {
                    Game_Statistic.AllDouble = 2;
                    Game_Statistic.MultiDouble = true;
                    ObscuredPrefs.SetBool("MultiDouble", true);
                    NGUITools.SetActive(Game_Statistic.GS.GetComponent<Crystal>().Check_Multi_Double, true);
                    NGUITools.SetActive(Game_Statistic.GS.GetComponent<Crystal>().Button_Buy_Double, false);
                }

                if (!Game_Statistic.MultiPack && giftPack == 1)
                {
                    Game_Statistic.MultiPack = true;
                    Screen.sleepTimeout = SleepTimeout.NeverSleep;
                    Game_Statistic.fingerTouch = 2;
                    Game_Statistic.DefaultCheckClick = 24;
                    ObscuredPrefs.SetBool("MultiPack", true);
                    NGUITools.SetActive(Game_Statistic.GS.GetComponent<Crystal>().Check_MultiPack, true);
                    NGUITools.SetActive(Game_Statistic.GS.GetComponent<Crystal>().Button_Buy_Multi, false);
                }

                if (!Game_Statistic.MultiOffline && giftOffline == 1)
                {
                    Game_Statistic.MultiOffline = true;
                    ObscuredPrefs.SetBool("MultiOffline", true);
                    NGUITools.SetActive(Game_Statistic.GS.GetComponent<Crystal>().Check_MultiOffline, true);
                    NGUITools.SetActive(Game_Statistic.GS.GetComponent<Crystal>().Button_Buy_Offline, false);
                }

                // The combined purchase icon is hidden once all three unlocks are owned, whether
                // they came from gifts or not.
                if (Game_Statistic.MultiPack && Game_Statistic.MultiOffline && Game_Statistic.MultiDouble)
                    NGUITools.SetActive(Game_Statistic.GS.GetComponent<Crystal>().IconMultiBuy, false);
                // Damage is recomputed for every unit after the unlocks change, and DpsCheck then
                // reads AllUnits[1], so AllUnits needs at least two entries.
                foreach (GameObject unit in Game_Statistic.GS.AllUnits)
                    unit.GetComponent<Units>().CheckDamage();
                Game_Statistic.GS.DpsCheck(Game_Statistic.GS.AllUnits[1]);

                // The key is saved to slot number_gift before the count goes up, so the next run's
                // Awake reads it back at the same index.
                ObscuredPrefs.SetString("list_key_gift_" + number_gift, ArrayGift[6]);
                list_key_gift[number_gift] = ArrayGift[6];
                label_history[number_gift].text = list_key_gift[number_gift];
                number_gift++;
                ObscuredPrefs.SetInt("number_gift", number_gift);
            }
        }
    }

    public void ShowHistory()
    {
        
    }
}
