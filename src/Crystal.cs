/*
 * Sells crystals, bless points, lottery coupons and three permanent packs through Unibiller, and
 * grants each reward only after the receipt has been verified. A caller first sets one of the
 * static counters buy_crystal_count, buy_bless_count or buy_coupon_count and then runs
 * MakePurchase or StartPurchase, or it calls one of the pack methods, which set a pack flag.
 * Unibiller's completion event sends the receipt to InAppPurchaseChecking. Its OnSuccess or OnFail
 * callback reads the same static counters and flags to decide what was bought, then resets them,
 * so this shared state describes one purchase at a time. One-time offers are saved in
 * ObscuredPrefs, and their buttons stay hidden in later sessions.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Crystal : MonoBehaviour
{
    /// <summary>
    /// init is set as soon as Unibiller.Initialise is called, not when it succeeds. Because it is
    /// static, Initialise runs once per session however many times this component wakes.
    /// IsInitialised is set only by onInitialised on a SUCCESS result.
    /// </summary>
    public static bool IsInitialised, init;

    /// <summary>
    /// The ButtonBuy_* objects are the one-time crystal offers, hidden once bought. The Check_* and
    /// Button_Buy_* pairs show and hide the three permanent packs after purchase.
    /// </summary>
    public GameObject ButtonBuy_500, ButtonBuy_1200, ButtonBuy_2500, ButtonBuy_6500, ButtonBuy_14000, Button_Close, Check_MultiPack, Check_MultiOffline, Check_Multi_Double, Button_Buy_Multi, Button_Buy_Double, Button_Buy_Offline;
    public GameObject Bless_ButtonBuy_5, Bless_ButtonBuy_15, Bless_ButtonBuy_38, Bless_ButtonBuy_110, Bless_ButtonBuy_280, Bless_Button_Close;
    /// <summary>
    /// These buttons are moved into one centred row when every one-time crystal offer is gone.
    /// Text_one_buy is hidden at the same time.
    /// </summary>
    public GameObject Button_buy_1, Button_buy_2, Button_buy_3, Button_buy_4, Button_buy_5, Text_one_buy;
    public GameObject Bless_Button_buy_1, Bless_Button_buy_2, Bless_Button_buy_3, Bless_Button_buy_4, Bless_Button_buy_5, Bless_Text_one_buy;

    public UILabel Text_Buy_Bless;
    public static ObscuredInt buy_crystal_count, buy_bless_count, buy_coupon_count;
    /// <summary>
    /// Store product identifiers passed to Unibiller.initiatePurchase. Each _ONCE entry is a
    /// separate product from its repeatable counterpart.
    /// </summary>
    private static string buy_crystal_500 = "com.elsarex.fantasyclicker.crystal_500",
        buy_crystal_1200 = "com.elsarex.fantasyclicker.crystal_1200",
        buy_crystal_2500 = "com.elsarex.fantasyclicker.crystal_2500",
        buy_crystal_6500 = "com.elsarex.fantasyclicker.crystal_6500",
        buy_crystal_14000 = "com.elsarex.fantasyclicker.crystal_14000",
        buy_bless_5 = "com.elsarex.fantasyclicker.bless_5",
        buy_bless_15 = "com.elsarex.fantasyclicker.bless_15",
        buy_bless_38 = "com.elsarex.fantasyclicker.bless_38",
        buy_bless_110 = "com.elsarex.fantasyclicker.bless_110",
        buy_bless_280 = "com.elsarex.fantasyclicker.bless_280",
        buy_multi_pack = "com.elsarex.fantasyclicker.multipack",
        buy_multi_2x = "com.elsarex.fantasyclicker.multipack_double",
        buy_offline_10x = "com.elsarex.fantasyclicker.offline_10x",

        buy_bless_5_ONCE = "com.elsarex.fantasyclicker.bless_5_once",
        buy_bless_15_ONCE = "com.elsarex.fantasyclicker.bless_15_once",
        buy_bless_38_ONCE = "com.elsarex.fantasyclicker.bless_38_once",
        buy_bless_110_ONCE = "com.elsarex.fantasyclicker.bless_110_once",
        buy_bless_280_ONCE = "com.elsarex.fantasyclicker.bless_280_once",
        buy_crystal_500_ONCE = "com.elsarex.fantasyclicker.crystal_500_once",
        buy_crystal_1200_ONCE = "com.elsarex.fantasyclicker.crystal_1200_once",
        buy_crystal_2500_ONCE = "com.elsarex.fantasyclicker.crystal_2500_once",
        buy_crystal_6500_ONCE = "com.elsarex.fantasyclicker.crystal_6500_once",
        buy_crystal_14000_ONCE = "com.elsarex.fantasyclicker.crystal_14000_once",

        buy_coupon_20 = "com.elsarex.fantasyclicker.coupon_1",
        buy_coupon_45 = "com.elsarex.fantasyclicker.coupon_2",
        buy_coupon_150 = "com.elsarex.fantasyclicker.coupon_3",
        buy_coupon_330 = "com.elsarex.fantasyclicker.coupon_4",
        buy_coupon_700 = "com.elsarex.fantasyclicker.coupon_5";
    /// <summary>
    /// buyMulti, buyOffline and BuyDouble name the permanent pack in flight, and OnSuccess takes
    /// its pack branch when any of them is true. fastrepeatpurchase is set by the pack methods and
    /// cleared by OnFail, but nothing in this class reads it.
    /// </summary>
    public static ObscuredBool buyMulti, buyOffline, BuyDouble, fastrepeatpurchase;
    public GameObject IconMultiBuy;
    /// <summary>
    /// Overlays shown during a purchase. DisableBlock or OnFail hides them on every outcome:
    /// success, failure, cancellation and failed verification.
    /// </summary>
    public GameObject BlockRepeatBuy, BlockRepeatBuyBless, BlockRepeatCoupons;
    public ControlPanel CP_MultiClose;
    public UISprite background_yellow, background_black, background_white;
    public UISprite Bless_background_yellow, Bless_background_black, Bless_background_white;

    /// <summary>
    /// Static handle to the most recently awakened instance, so static callers can reach the scene
    /// object.
    /// </summary>
    public static Crystal Cr;
    /// <summary>
    /// Hides one-time offers already bought according to their saved flags. It then compacts each
    /// panel whose one-time row is empty, and starts the biller if no earlier instance did.
    /// </summary>
    void Awake()
    {
        Cr = this;

        if (ObscuredPrefs.GetBool("Crystal_500", false) == true)
        {
            NGUITools.SetActive(ButtonBuy_500, false);
        }
        if (ObscuredPrefs.GetBool("Crystal_1200", false) == true)
        {
            NGUITools.SetActive(ButtonBuy_1200, false);
        }
        if (ObscuredPrefs.GetBool("Crystal_2500", false) == true)
        {
            NGUITools.SetActive(ButtonBuy_2500, false);
        }
        if (ObscuredPrefs.GetBool("Crystal_6500", false) == true)
        {
            NGUITools.SetActive(ButtonBuy_6500, false);
        }
        if (ObscuredPrefs.GetBool("Crystal_14000", false) == true)
        {
            NGUITools.SetActive(ButtonBuy_14000, false);
        }

        if (ObscuredPrefs.GetBool("Bless_5", false) == true)
        {
            NGUITools.SetActive(Bless_ButtonBuy_5, false);
        }
        if (ObscuredPrefs.GetBool("Bless_15", false) == true)
        {
            NGUITools.SetActive(Bless_ButtonBuy_15, false);
        }
        if (ObscuredPrefs.GetBool("Bless_38", false) == true)
        {
            NGUITools.SetActive(Bless_ButtonBuy_38, false);
        }
        if (ObscuredPrefs.GetBool("Bless_110", false) == true)
        {
            NGUITools.SetActive(Bless_ButtonBuy_110, false);
        }
        if (ObscuredPrefs.GetBool("Bless_280", false) == true)
        {
            NGUITools.SetActive(Bless_ButtonBuy_280, false);
        }

        // activeSelf here reflects both the saved flags above and the state the buttons had in the
        // scene. With all five hidden, the regular buttons are spaced 175 apart from x -350 to
        // 350, and the panel backgrounds and close button are shrunk to fit one row. OnSuccess
        // repeats this block, so a purchase made mid-session gives the same layout.
        if (ButtonBuy_500.activeSelf == false && ButtonBuy_1200.activeSelf == false && ButtonBuy_2500.activeSelf == false && ButtonBuy_6500.activeSelf == false && ButtonBuy_14000.activeSelf == false)
        {
            Button_buy_1.transform.localPosition = new Vector3(-350, 20, 0);
            Button_buy_2.transform.localPosition = new Vector3(-175, 20, 0);
            Button_buy_3.transform.localPosition = new Vector3(0, 20, 0);
            Button_buy_4.transform.localPosition = new Vector3(175, 20, 0);
            Button_buy_5.transform.localPosition = new Vector3(350, 20, 0);
            NGUITools.SetActive(Text_one_buy, false);

            background_black.height = 1720;
            background_white.height = 417;
            background_yellow.height = 1628;
            Button_Close.transform.localPosition = new Vector3(0, -191, 0);
        }
        // Same compaction for the bless panel, driven by its own five one-time buttons.
        if (Bless_ButtonBuy_5.activeSelf == false && Bless_ButtonBuy_15.activeSelf == false && Bless_ButtonBuy_38.activeSelf == false && Bless_ButtonBuy_110.activeSelf == false && Bless_ButtonBuy_280.activeSelf == false)
        {
            Bless_Button_buy_1.transform.localPosition = new Vector3(-350, 20, 0);
            Bless_Button_buy_2.transform.localPosition = new Vector3(-175, 20, 0);
            Bless_Button_buy_3.transform.localPosition = new Vector3(0, 20, 0);
            Bless_Button_buy_4.transform.localPosition = new Vector3(175, 20, 0);
            Bless_Button_buy_5.transform.localPosition = new Vector3(350, 20, 0);
            NGUITools.SetActive(Bless_Text_one_buy, false);

            Bless_background_black.height = 1720;
            Bless_background_white.height = 417;
            Bless_background_yellow.height = 1628;
            Bless_Button_Close.transform.localPosition = new Vector3(0, -191, 0);
        }
        if (!init)
        {
            Unibiller.Initialise(null);
            init = true;
        }
    }
    /// <summary>
    /// Must be started with StartCoroutine. It initialises the biller if needed, waits 0.1 seconds
    /// of scaled game time, then runs MakePurchase with whatever counters are set at that moment.
    /// </summary>
    public IEnumerator StartPurchase()
    {
        if (!init)
        {
            Unibiller.Initialise(null);
            init = true;
        }
        yield return new WaitForSeconds(0.1f);
        MakePurchase();
    }
    /// <summary>
    /// Any result other than SUCCESS leaves IsInitialised unchanged.
    /// </summary>
    private void onInitialised(UnibillState result)
    {
        if (result == UnibillState.SUCCESS)
        {
            IsInitialised = true;
        }
    }
    /// <summary>
    /// Each pack method sets exactly one of the three flags, and OnSuccess relies on that to know
    /// which perk to grant. The counters are left untouched, but OnSuccess checks the flags before
    /// it looks at them.
    /// </summary>
    public void MakePurchaseMultiPack()
    {
        if (!init)
        {
            Unibiller.Initialise(null);
            init = true;
        }
        buyMulti = true;
        buyOffline = false;
        BuyDouble = false;
        fastrepeatpurchase = true;
        Unibiller.initiatePurchase(buy_multi_pack);
    }
    public void MakePurchaseOffline10x()
    {
        if (!init)
        {
            Unibiller.Initialise(null);
            init = true;
        }
        buyMulti = false;
        buyOffline = true;
        BuyDouble = false;
        fastrepeatpurchase = true;
        Unibiller.initiatePurchase(buy_offline_10x);
    }
    public void MakePurchaseDoubleAll()
    {
        if (!init)
        {
            Unibiller.Initialise(null);
            init = true;
        }
        buyMulti = false;
        buyOffline = false;
        BuyDouble = true;
        fastrepeatpurchase = true;
        Unibiller.initiatePurchase(buy_multi_2x);
    }
    /// <summary>
    /// Clears the pack flags, so the reward path in OnSuccess will read the counters. The product
    /// is chosen by the first counter that is in range, in the order crystal, bless, coupon. For
    /// example, with buy_crystal_count 0 and buy_bless_count 7, the bless_15_once product is
    /// requested. If every counter is 0 or out of range, no purchase starts and the overlays stay
    /// as they are.
    /// </summary>
    public static void MakePurchase()
    {
        buyMulti = false;
        buyOffline = false;
        BuyDouble = false;
        if (buy_crystal_count == 1)
        {
            Unibiller.initiatePurchase(buy_crystal_500);
        }
        else if (buy_crystal_count == 2)
        {
            Unibiller.initiatePurchase(buy_crystal_1200);
        }
        else if (buy_crystal_count == 3)
        {
            Unibiller.initiatePurchase(buy_crystal_2500);
        }
        else if (buy_crystal_count == 4)
        {
            Unibiller.initiatePurchase(buy_crystal_6500);
        }
        else if (buy_crystal_count == 5)
        {
            Unibiller.initiatePurchase(buy_crystal_14000);
        }
        else if (buy_crystal_count == 6)
        {
            Unibiller.initiatePurchase(buy_crystal_500_ONCE);
        }
        else if (buy_crystal_count == 7)
        {
            Unibiller.initiatePurchase(buy_crystal_1200_ONCE);
        }
        else if (buy_crystal_count == 8)
        {
            Unibiller.initiatePurchase(buy_crystal_2500_ONCE);
        }
        else if (buy_crystal_count == 9)
        {
            Unibiller.initiatePurchase(buy_crystal_6500_ONCE);
        }
        else if (buy_crystal_count == 10)
        {
            Unibiller.initiatePurchase(buy_crystal_14000_ONCE);
        }

        else if (buy_bless_count == 1)
        {
            // Bless tiers are reached only when buy_crystal_count is outside 1-10.
            Unibiller.initiatePurchase(buy_bless_5);
        }
        else if (buy_bless_count == 2)
        {
            Unibiller.initiatePurchase(buy_bless_15);
        }
        else if (buy_bless_count == 3)
        {
            Unibiller.initiatePurchase(buy_bless_38);
        }
        else if (buy_bless_count == 4)
        {
            Unibiller.initiatePurchase(buy_bless_110);
        }
        else if (buy_bless_count == 5)
        {
            Unibiller.initiatePurchase(buy_bless_280);
        }
        else if (buy_bless_count == 6)
        {
            Unibiller.initiatePurchase(buy_bless_5_ONCE);
        }
        else if (buy_bless_count == 7)
        {
            Unibiller.initiatePurchase(buy_bless_15_ONCE);
        }
        else if (buy_bless_count == 8)
        {
            Unibiller.initiatePurchase(buy_bless_38_ONCE);
        }
        else if (buy_bless_count == 9)
        {
            Unibiller.initiatePurchase(buy_bless_110_ONCE);
        }
        else if (buy_bless_count == 10)
        {
            Unibiller.initiatePurchase(buy_bless_280_ONCE);
        }

        else if (buy_coupon_count == 1)
        {
            // Coupon tiers are reached only when both other counters are outside 1-10.
            Unibiller.initiatePurchase(buy_coupon_20);
        }
        else if (buy_coupon_count == 2)
        {
            Unibiller.initiatePurchase(buy_coupon_45);
        }
        else if (buy_coupon_count == 3)
        {
            Unibiller.initiatePurchase(buy_coupon_150);
        }
        else if (buy_coupon_count == 4)
        {
            Unibiller.initiatePurchase(buy_coupon_330);
        }
        else if (buy_coupon_count == 5)
        {
            Unibiller.initiatePurchase(buy_coupon_700);
        }
    }
    /// <summary>
    /// Nothing is granted here. The receipt is only forwarded, and the reward comes later through
    /// the OnSuccess or OnFail callback passed along with it.
    /// </summary>
    private void onPurchaseCompleted(PurchasableItem item)
    {
        InAppPurchaseChecking.CheckReceipt(item.receipt, OnSuccess, OnFail);
    }
    /// <summary>
    /// Only the overlays are hidden. The counters and pack flags keep their values until a later
    /// purchase call or a verification callback changes them.
    /// </summary>
    private void onPurchaseCancelled(PurchasableItem item)
    {
        DisableBlock();
    }
    private void onPurchaseFailed(PurchasableItem item)
    {
        DisableBlock();
    }
    private static Dictionary<string, int> productIndex;
    /// <summary>
    /// Reached after receipt verification. Pack flags select the permanent-perk branch; otherwise
    /// the counters select a crystal, bless or coupon reward.
    /// </summary>
    void OnSuccess()
    {
        if (buyMulti == false && buyOffline == false && BuyDouble == false)
        {
            // The crystal reward grows with lifetime crystals, earned plus used. The base is 250
            // plus one twenty-fourth of that total, multiplied by 1, 2, 4, 12 or 24 for tiers 1 to
            // 5. For example, with a total of 4800 the base is 250 + 200 = 450, so tier 3 (or 8)
            // adds 450 × 4 = 1800.
            double totalCrystal = Game_Statistic.Earned_Crystal + Game_Statistic.UsedCrystal;
            // A one-time tier grants the same amount as its repeatable tier (1 and 6, 2 and 7, and
            // so on). The only difference is the saved flag set further down.
            if (buy_crystal_count == 1 || buy_crystal_count == 6)
            {
                Game_Statistic.NewCrystal_Value += (250 + (totalCrystal / 24)) * 1;
            }
            else if (buy_crystal_count == 2 || buy_crystal_count == 7)
            {
                Game_Statistic.NewCrystal_Value += (250 + (totalCrystal / 24)) * 2;
            }
            else if (buy_crystal_count == 3 || buy_crystal_count == 8)
            {
                Game_Statistic.NewCrystal_Value += (250 + (totalCrystal / 24)) * 4;
            }
            else if (buy_crystal_count == 4 || buy_crystal_count == 9)
            {
                Game_Statistic.NewCrystal_Value += (250 + (totalCrystal / 24)) * 12;
            }
            else if (buy_crystal_count == 5 || buy_crystal_count == 10)
            {
                Game_Statistic.NewCrystal_Value += (250 + (totalCrystal / 24)) * 24;
            }
            else if (buy_bless_count == 1 || buy_bless_count == 6)
            {
                // Bless rewards are fixed amounts of 10, 30, 75, 220 and 550 free bless for tiers
                // 1 to 5 and 6 to 10.
                Game_Statistic.Free_Bless += 10;
            }
            else if (buy_bless_count == 2 || buy_bless_count == 7)
            {
                Game_Statistic.Free_Bless += 30;
            }
            else if (buy_bless_count == 3 || buy_bless_count == 8)
            {
                Game_Statistic.Free_Bless += 75;
            }
            else if (buy_bless_count == 4 || buy_bless_count == 9)
            {
                Game_Statistic.Free_Bless += 220;
            }
            else if (buy_bless_count == 5 || buy_bless_count == 10)
            {
                Game_Statistic.Free_Bless += 550;
            }
            else if (buy_coupon_count == 1)
            {
                // Coupons are added to both Lottery_Bilet and Copy_Lottery_Bilet by the same
                // amount, and both values are saved below.
                Enchante_Table.Lottery_Bilet += 20;
                Enchante_Table.Copy_Lottery_Bilet += 20;
            }
            else if (buy_coupon_count == 2)
            {
                Enchante_Table.Lottery_Bilet += 45;
                Enchante_Table.Copy_Lottery_Bilet += 45;
            }
            else if (buy_coupon_count == 3)
            {
                Enchante_Table.Lottery_Bilet += 150;
                Enchante_Table.Copy_Lottery_Bilet += 150;
            }
            else if (buy_coupon_count == 4)
            {
                Enchante_Table.Lottery_Bilet += 330;
                Enchante_Table.Copy_Lottery_Bilet += 330;
            }
            else if (buy_coupon_count == 5)
            {
                Enchante_Table.Lottery_Bilet += 700;
                Enchante_Table.Copy_Lottery_Bilet += 700;
            }
            // These saves and label updates run after every non-pack purchase, whichever currency
            // changed.
            ObscuredPrefs.SetInt("Lottery_Bilet", Enchante_Table.Lottery_Bilet);
            ObscuredPrefs.SetInt("Copy_Lottery_Bilet", Enchante_Table.Copy_Lottery_Bilet);
            Enchante_Table.Et.Text_Loterry_Bilet.text = "" + Enchante_Table.Lottery_Bilet;

            ObscuredPrefs.SetDouble("NewCrystal_Value", Game_Statistic.NewCrystal_Value);
            ObscuredPrefs.SetInt("Free_Bless", Game_Statistic.Free_Bless);

            // Math.Ceiling rounds the fractional crystal value up before display, so 1800.5 is
            // shown from 1801.
            double crystal = Game_Statistic.NewCrystal_Value;
            int bless = Game_Statistic.Free_Bless;
            // The bless label turns green when any free bless exists. This method never sets it
            // back to another colour.
            if (Game_Statistic.Free_Bless > 0)
            {
                Text_Buy_Bless.color = Color.green;
            }

            Game_Statistic.Camera.GetComponent<Game_Statistic>().Text_Crystal.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(Math.Ceiling(crystal)));
            Game_Statistic.Camera.GetComponent<Game_Statistic>().UnusedBless.text = "" + string.Format("{0:#,###0}", bless);
            Game_Statistic.Camera.GetComponent<Game_Statistic>().RootUnusedBless.text = "" + string.Format("{0:#,###0}", bless);

            // Only one-time tiers, counter values 6-10, save a flag and hide their button. The
            // keys match those Awake reads, so the offer stays hidden in later sessions.
            if (buy_crystal_count == 6)
            {
                ObscuredPrefs.SetBool("Crystal_500", true);
                NGUITools.SetActive(ButtonBuy_500, false);
            }
            else if (buy_crystal_count == 7)
            {
                ObscuredPrefs.SetBool("Crystal_1200", true);
                NGUITools.SetActive(ButtonBuy_1200, false);
            }
            else if (buy_crystal_count == 8)
            {
                ObscuredPrefs.SetBool("Crystal_2500", true);
                NGUITools.SetActive(ButtonBuy_2500, false);
            }
            else if (buy_crystal_count == 9)
            {
                ObscuredPrefs.SetBool("Crystal_6500", true);
                NGUITools.SetActive(ButtonBuy_6500, false);
            }
            else if (buy_crystal_count == 10)
            {
                ObscuredPrefs.SetBool("Crystal_14000", true);
                NGUITools.SetActive(ButtonBuy_14000, false);
            }
            else if (buy_bless_count == 6)
            {
                ObscuredPrefs.SetBool("Bless_5", true);
                NGUITools.SetActive(Bless_ButtonBuy_5, false);
            }
            else if (buy_bless_count == 7)
            {
                ObscuredPrefs.SetBool("Bless_15", true);
                NGUITools.SetActive(Bless_ButtonBuy_15, false);
            }
            else if (buy_bless_count == 8)
            {
                ObscuredPrefs.SetBool("Bless_38", true);
                NGUITools.SetActive(Bless_ButtonBuy_38, false);
            }
            else if (buy_bless_count == 9)
            {
                ObscuredPrefs.SetBool("Bless_110", true);
                NGUITools.SetActive(Bless_ButtonBuy_110, false);
            }
            else if (buy_bless_count == 10)
            {
                ObscuredPrefs.SetBool("Bless_280", true);
                NGUITools.SetActive(Bless_ButtonBuy_280, false);
            }

            // Runs the same panel compaction as Awake, in case this purchase hid the last one-time
            // button of a row.
            if (ButtonBuy_500.activeSelf == false && ButtonBuy_1200.activeSelf == false && ButtonBuy_2500.activeSelf == false && ButtonBuy_6500.activeSelf == false && ButtonBuy_14000.activeSelf == false)
            {
                Button_buy_1.transform.localPosition = new Vector3(-350, 20, 0);
                Button_buy_2.transform.localPosition = new Vector3(-175, 20, 0);
                Button_buy_3.transform.localPosition = new Vector3(0, 20, 0);
                Button_buy_4.transform.localPosition = new Vector3(175, 20, 0);
                Button_buy_5.transform.localPosition = new Vector3(350, 20, 0);
                NGUITools.SetActive(Text_one_buy, false);

                background_black.height = 1720;
                background_white.height = 417;
                background_yellow.height = 1628;
                Button_Close.transform.localPosition = new Vector3(0, -191, 0);
            }
            if (Bless_ButtonBuy_5.activeSelf == false && Bless_ButtonBuy_15.activeSelf == false && Bless_ButtonBuy_38.activeSelf == false && Bless_ButtonBuy_110.activeSelf == false && Bless_ButtonBuy_280.activeSelf == false)
            {
                Bless_Button_buy_1.transform.localPosition = new Vector3(-350, 20, 0);
                Bless_Button_buy_2.transform.localPosition = new Vector3(-175, 20, 0);
                Bless_Button_buy_3.transform.localPosition = new Vector3(0, 20, 0);
                Bless_Button_buy_4.transform.localPosition = new Vector3(175, 20, 0);
                Bless_Button_buy_5.transform.localPosition = new Vector3(350, 20, 0);
                NGUITools.SetActive(Bless_Text_one_buy, false);

                Bless_background_black.height = 1720;
                Bless_background_white.height = 417;
                Bless_background_yellow.height = 1628;
                Bless_Button_Close.transform.localPosition = new Vector3(0, -191, 0);
            }
        }
        else
        {
            // The flags are checked in the order multi, double, offline, so at most one perk is
            // granted per call.
            if (buyMulti)
            {
                Game_Statistic.MultiPack = true;
                // Keeps the device screen from dimming while the game runs. This setting is
                // applied here, not restored from prefs.
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
                Game_Statistic.fingerTouch = 2;
                Game_Statistic.DefaultCheckClick = 24;
                ObscuredPrefs.SetBool("MultiPack", true);
                NGUITools.SetActive(Check_MultiPack, true);
                NGUITools.SetActive(Button_Buy_Multi, false);
            }

            else if (BuyDouble)
            {
                Game_Statistic.MultiDouble = true;
                // Sets the global damage multiplier to 2, then has every unit recompute its
                // damage. Unit_1 is recomputed separately, and DPS is rechecked from AllUnits[1],
                // so AllUnits needs at least two entries.
                Game_Statistic.AllDouble = 2;
                foreach (var item in Game_Statistic.GS.AllUnits)
                {
                    item.GetComponent<Units>().CheckDamage();
                }
                Game_Statistic.GS.Unit_1.CheckDamage();
                Game_Statistic.GS.DpsCheck(Game_Statistic.GS.AllUnits[1]);

                ObscuredPrefs.SetBool("MultiDouble", true);
                NGUITools.SetActive(Check_Multi_Double, true);
                NGUITools.SetActive(Button_Buy_Double, false);
            }
            else if (buyOffline)
            {
                Game_Statistic.MultiOffline = true;
                ObscuredPrefs.SetBool("MultiOffline", true);
                NGUITools.SetActive(Check_MultiOffline, true);
                NGUITools.SetActive(Button_Buy_Offline, false);
            }
        }
        // Runs after either branch. Once all three packs are owned, the pack icon is hidden and
        // the pack panel is closed if it is open.
        if (Game_Statistic.MultiPack && Game_Statistic.MultiOffline && Game_Statistic.MultiDouble)
        {
            NGUITools.SetActive(IconMultiBuy, false);
            if (CP_MultiClose.gameObject.activeSelf)
            {
                CP_MultiClose.ClosePanel();
            }
        }

        NGUITools.SetActive(BlockRepeatBuy, false);
        NGUITools.SetActive(BlockRepeatBuyBless, false);
        NGUITools.SetActive(BlockRepeatCoupons, false);
        buyMulti = false;
        buyOffline = false;
        BuyDouble = false;
        // Clearing every selector means a later MakePurchase starts nothing until a caller sets a
        // counter again.
        buy_coupon_count = buy_bless_count = buy_crystal_count = 0;

        DisableBlock();
    }

    /// <summary>
    /// Shared by the cancel and failure handlers and by OnSuccess. It hides only the overlays and
    /// leaves the purchase state alone.
    /// </summary>
    void DisableBlock()
    {
        NGUITools.SetActive(BlockRepeatBuy, false);
        NGUITools.SetActive(BlockRepeatBuyBless, false);
        NGUITools.SetActive(BlockRepeatCoupons, false);
    }
    /// <summary>
    /// A failed verification grants nothing. Only error_request_fail also clears
    /// fastrepeatpurchase. Every error code then ends in the same reset of overlays, pack flags and
    /// counters that OnSuccess performs.
    /// </summary>
    void OnFail(string errorcode)
    {
        switch (errorcode)
        {
            case "error_wrong_hash":
                {
                    break;
                }
            case "error_request_fail":
                {
                    fastrepeatpurchase = false;
                    break;
                }
            default:
                break;
        }
        NGUITools.SetActive(BlockRepeatBuy, false);
        NGUITools.SetActive(BlockRepeatBuyBless, false);
        NGUITools.SetActive(BlockRepeatCoupons, false);
        buyMulti = false;
        buyOffline = false;
        BuyDouble = false;
        buy_coupon_count = buy_bless_count = buy_crystal_count = 0;
    }
    /// <summary>
    /// The handlers are added on every enable and removed in OnDisable, so a disabled and then
    /// re-enabled instance gets the biller callbacks again.
    /// </summary>
    public void OnEnable()
    {
        Unibiller.onBillerReady += onInitialised;
        Unibiller.onPurchaseComplete += onPurchaseCompleted;
        Unibiller.onPurchaseCancelled += onPurchaseCancelled;
        Unibiller.onPurchaseFailed += onPurchaseFailed;
    }
    public void OnDisable()
    {
        Unibiller.onBillerReady -= onInitialised;
        Unibiller.onPurchaseComplete -= onPurchaseCompleted;
        Unibiller.onPurchaseCancelled -= onPurchaseCancelled;
        Unibiller.onPurchaseFailed -= onPurchaseFailed;
    }
}
