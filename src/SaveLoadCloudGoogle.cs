/*
 * Packs the player's four crystal counters and 26 talent levels into a fixed 120-byte array,
 * stores it in a Google Play Games cloud-state slot, and restores them from that slot into
 * Game_Statistic and ObscuredPrefs. SaveState and LoadState only start asynchronous requests and
 * pass this component as the listener, so results arrive later in OnStateSaved, OnStateLoaded and
 * OnStateConflict. Both directions use the same slot number and the same layout: counters at
 * offsets 0, 4, 8 and 12, then the talent at index i at 16 + 4*i. The Load flag and the number
 * counter persist across loads, limiting the prefs wipe to the first successful load and the scene
 * change to the load that brings number to 1.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class SaveLoadCloudGoogle : MonoBehaviour, OnStateLoadedListener
{
    /// <summary>
    /// Set after the first successful load, so later loads in this component's lifetime overwrite
    /// values without wiping ObscuredPrefs again.
    /// </summary>
    private bool Load = false;
    /// <summary>
    /// Counts successful loads; the free-gift flag and the switch to scene 4 happen only when it
    /// becomes 1, so if it starts above 0 they are skipped.
    /// </summary>
    public int number = 0;
    /// <summary>
    /// Label that receives the status text after a successful save or load.
    /// </summary>
    public UILabel Text_SaveDone;
    /// <summary>
    /// Provides the talent list; SaveState and OnStateLoaded index GS.Talants from 0 to 25, so it
    /// needs at least 26 entries or indexing past its end throws.
    /// </summary>
    public Game_Statistic GS;
    /// <summary>
    /// Serializes the current values into the 120-byte layout and sends it to the cloud slot; the
    /// call returns before the save completes, and the outcome is reported later through
    /// OnStateSaved.
    /// </summary>
    public void SaveState()
    {
        NGUITools.SetActive(GS.Panel_Talants, true);
        // Create state data array (120 байт)
        // Кристаллы 0-3 байты
        // Бесплатные благословения 4-7 байты
        // Заработанные кристаллы 8-11 байты
        // Использованные кристаллы 12-15 байты
        // Уровни талантов 16-119 байты

        Debug.Log("!");
        // Slot number shared with LoadState; both must use the same value or a load reads a
        // different slot than the one saved.
        int id = 29;

        byte[] NewCrystal_Value;
        byte[] Free_Bless;
        byte[] Earned_Crystal;
        byte[] UsedCrystal;

        byte[] Talant_CD1;
        byte[] Talant_CD2;
        byte[] Talant_CD3;
        byte[] Talant_CD4;
        byte[] Talant_CD5;
        byte[] Talant_CD6;
        byte[] Talant_CD7;
        byte[] Talant_CD8;
        byte[] Talant_CD9;
        byte[] Talant_CD10;
        byte[] Talant_CD11;
        byte[] Talant_CD12;
        byte[] Talant_CD13;
        byte[] Talant_CD14;
        byte[] Talant_CD15;
        byte[] Talant_CD16;
        byte[] Talant_CD17;
        byte[] Talant_CD18;
        byte[] Talant_CD19;
        byte[] Talant_CD20;
        byte[] Talant_CD21;
        byte[] Talant_CD22;
        byte[] Talant_CD23;
        byte[] Talant_CD24;
        byte[] Talant_CD25;
        byte[] Talant_CD26;


        // Each value is cast to int so BitConverter yields exactly 4 bytes, matching the 4-byte
        // fields of the layout; GetBytes uses the platform's byte order, and OnStateLoaded decodes
        // with the same order through ToInt32.
        NewCrystal_Value = BitConverter.GetBytes((int)Game_Statistic.NewCrystal_Value);
        Free_Bless = BitConverter.GetBytes((int)Game_Statistic.Free_Bless);
        Earned_Crystal = BitConverter.GetBytes((int)Game_Statistic.Earned_Crystal);
        UsedCrystal = BitConverter.GetBytes((int)Game_Statistic.UsedCrystal);


        // Talent levels in list order; the talent at index i ends up at offset 16 + 4*i, so index
        // 25 lands at 116.
        Talant_CD1 = BitConverter.GetBytes((int)GS.Talants[0].Level);
        Talant_CD2 = BitConverter.GetBytes((int)GS.Talants[1].Level);
        Talant_CD3 = BitConverter.GetBytes((int)GS.Talants[2].Level);
        Talant_CD4 = BitConverter.GetBytes((int)GS.Talants[3].Level);
        Talant_CD5 = BitConverter.GetBytes((int)GS.Talants[4].Level);
        Talant_CD6 = BitConverter.GetBytes((int)GS.Talants[5].Level);
        Talant_CD7 = BitConverter.GetBytes((int)GS.Talants[6].Level);
        Talant_CD8 = BitConverter.GetBytes((int)GS.Talants[7].Level);
        Talant_CD9 = BitConverter.GetBytes((int)GS.Talants[8].Level);
        Talant_CD10 = BitConverter.GetBytes((int)GS.Talants[9].Level);
        Talant_CD11 = BitConverter.GetBytes((int)GS.Talants[10].Level);
        Talant_CD12 = BitConverter.GetBytes((int)GS.Talants[11].Level);
        Talant_CD13 = BitConverter.GetBytes((int)GS.Talants[12].Level);
        Talant_CD14 = BitConverter.GetBytes((int)GS.Talants[13].Level);
        Talant_CD15 = BitConverter.GetBytes((int)GS.Talants[14].Level);
        Talant_CD16 = BitConverter.GetBytes((int)GS.Talants[15].Level);
        Talant_CD17 = BitConverter.GetBytes((int)GS.Talants[16].Level);
        Talant_CD18 = BitConverter.GetBytes((int)GS.Talants[17].Level);
        Talant_CD19 = BitConverter.GetBytes((int)GS.Talants[18].Level);
        Talant_CD20 = BitConverter.GetBytes((int)GS.Talants[19].Level);
        Talant_CD21 = BitConverter.GetBytes((int)GS.Talants[20].Level);
        Talant_CD22 = BitConverter.GetBytes((int)GS.Talants[21].Level);
        Talant_CD23 = BitConverter.GetBytes((int)GS.Talants[22].Level);
        Talant_CD24 = BitConverter.GetBytes((int)GS.Talants[23].Level);
        Talant_CD25 = BitConverter.GetBytes((int)GS.Talants[24].Level);
        Talant_CD26 = BitConverter.GetBytes((int)GS.Talants[25].Level);

        Debug.Log("@");
        // 16 bytes of counters plus 26 talents of 4 bytes each gives 16 + 104 = 120, so the last
        // copy at offset 116 fills the array exactly; adding a field means growing this size and
        // keeping the offsets in OnStateLoaded in step.
        byte[] data = new byte[120];
        Debug.Log("1");
        // The offsets here must match the ToInt32 offsets in OnStateLoaded byte for byte.
        Array.Copy(NewCrystal_Value, 0, data, 0, 4);
        Debug.Log("2");
        Array.Copy(Free_Bless, 0, data, 4, 4);
        Debug.Log("3");
        Array.Copy(Earned_Crystal, 0, data, 8, 4);
        Debug.Log("4");
        Array.Copy(UsedCrystal, 0, data, 12, 4);
        Debug.Log("5");

        // Talent fields start right after the four counters; for example the talent at index 6
        // goes to 16 + 6*4 = 40.
        Array.Copy(Talant_CD1, 0, data, 16, 4);
        Debug.Log("6");
        Array.Copy(Talant_CD2, 0, data, 20, 4);

        Array.Copy(Talant_CD3, 0, data, 24, 4);

        Array.Copy(Talant_CD4, 0, data, 28, 4);

        Array.Copy(Talant_CD5, 0, data, 32, 4);

        Array.Copy(Talant_CD6, 0, data, 36, 4);
        Debug.Log("1");
        Array.Copy(Talant_CD7, 0, data, 40, 4);

        Array.Copy(Talant_CD8, 0, data, 44, 4);

        Array.Copy(Talant_CD9, 0, data, 48, 4);

        Array.Copy(Talant_CD10, 0, data, 52, 4);

        Array.Copy(Talant_CD11, 0, data, 56, 4);

        Array.Copy(Talant_CD12, 0, data, 60, 4);
        Debug.Log("2");
        Array.Copy(Talant_CD13, 0, data, 64, 4);

        Array.Copy(Talant_CD14, 0, data, 68, 4);

        Array.Copy(Talant_CD15, 0, data, 72, 4);

        Array.Copy(Talant_CD16, 0, data, 76, 4);

        Array.Copy(Talant_CD17, 0, data, 80, 4);
        Debug.Log("3");
        Array.Copy(Talant_CD18, 0, data, 84, 4);

        Array.Copy(Talant_CD19, 0, data, 88, 4);

        Array.Copy(Talant_CD20, 0, data, 92, 4);

        Array.Copy(Talant_CD21, 0, data, 96, 4);

        Array.Copy(Talant_CD22, 0, data, 100, 4);
        Debug.Log("4");
        Array.Copy(Talant_CD23, 0, data, 104, 4);

        Array.Copy(Talant_CD24, 0, data, 108, 4);

        Array.Copy(Talant_CD25, 0, data, 112, 4);

        Array.Copy(Talant_CD26, 0, data, 116, 4);
        Debug.Log("5");

        ((PlayGamesPlatform)Social.Active).UpdateState(id, data, this);

    }


    // Called when the save is done
    public void OnStateSaved(bool success, int slot)
    {
        // On failure the label is left unchanged, so the previous status text stays visible.
        if (success)
            Text_SaveDone.text = "Сохранено";
    }

    /// <summary>
    /// Requests the same slot SaveState writes; the bytes arrive later in OnStateLoaded on this
    /// instance.
    /// </summary>
    public void LoadState()
    {
        // First, load the byte array from the cloud save
        int id = 29;
        ((PlayGamesPlatform)Social.Active).LoadState(id, this);
    }


    /// <summary>
    /// Decodes the slot bytes at the same offsets SaveState wrote and applies each value twice, to
    /// the live field and to its ObscuredPrefs key. data must hold at least 120 bytes, since
    /// ToInt32 at offset 116 reads through byte 119 and throws otherwise. When success is false,
    /// nothing changes.
    /// </summary>
    public void OnStateLoaded(bool success, int slot, byte[] data)
    {
        if (success)
        {
            // On the first successful load in this instance, every ObscuredPrefs key is erased so
            // no local value outlives the cloud values; the two version flags are set again right
            // after because DeleteAll removes them too.
            if (!Load)
            {
                ObscuredPrefs.DeleteAll();
                ObscuredPrefs.SetBool("NewVersion", true);
                ObscuredPrefs.SetBool("NewVersion_2", true);
                Load = true;
            }
            // NewCrystal_Value is stored rounded, while the other counters are stored as read; the
            // keys Earned_Crystal_New and UsedCrystal_New differ from the field names, so readers
            // of these prefs must use exactly these keys.
            Game_Statistic.NewCrystal_Value = BitConverter.ToInt32(data, 0);
            ObscuredPrefs.SetDouble("NewCrystal_Value", Math.Round(Game_Statistic.NewCrystal_Value));
            Game_Statistic.Free_Bless = BitConverter.ToInt32(data, 4);
            ObscuredPrefs.SetInt("Free_Bless", Game_Statistic.Free_Bless);
            Game_Statistic.Earned_Crystal = BitConverter.ToInt32(data, 8);
            ObscuredPrefs.SetDouble("Earned_Crystal_New", Game_Statistic.Earned_Crystal);
            Game_Statistic.UsedCrystal = BitConverter.ToInt32(data, 12);
            ObscuredPrefs.SetDouble("UsedCrystal_New", Game_Statistic.UsedCrystal);

            // Talent keys are 1-based while offsets follow 16 + 4*index; for example index 10
            // reads offset 56 and is saved as Talant_Lvl_11.
            GS.Talants[0].Level = BitConverter.ToInt32(data, 16);
            ObscuredPrefs.SetInt("Talant_Lvl_1", GS.Talants[0].Level);
            GS.Talants[1].Level = BitConverter.ToInt32(data, 20);
            ObscuredPrefs.SetInt("Talant_Lvl_2", GS.Talants[1].Level);
            GS.Talants[2].Level = BitConverter.ToInt32(data, 24);
            ObscuredPrefs.SetInt("Talant_Lvl_3", GS.Talants[2].Level);
            GS.Talants[3].Level = BitConverter.ToInt32(data, 28);
            ObscuredPrefs.SetInt("Talant_Lvl_4", GS.Talants[3].Level);
            GS.Talants[4].Level = BitConverter.ToInt32(data, 32);
            ObscuredPrefs.SetInt("Talant_Lvl_5", GS.Talants[4].Level);
            GS.Talants[5].Level = BitConverter.ToInt32(data, 36);
            ObscuredPrefs.SetInt("Talant_Lvl_6", GS.Talants[5].Level);
            GS.Talants[6].Level = BitConverter.ToInt32(data, 40);
            ObscuredPrefs.SetInt("Talant_Lvl_7", GS.Talants[6].Level);
            GS.Talants[7].Level = BitConverter.ToInt32(data, 44);
            ObscuredPrefs.SetInt("Talant_Lvl_8", GS.Talants[7].Level);
            GS.Talants[8].Level = BitConverter.ToInt32(data, 48);
            ObscuredPrefs.SetInt("Talant_Lvl_9", GS.Talants[8].Level);
            GS.Talants[9].Level = BitConverter.ToInt32(data, 52);
            ObscuredPrefs.SetInt("Talant_Lvl_10", GS.Talants[9].Level);
            GS.Talants[10].Level = BitConverter.ToInt32(data, 56);
            ObscuredPrefs.SetInt("Talant_Lvl_11", GS.Talants[10].Level);
            GS.Talants[11].Level = BitConverter.ToInt32(data, 60);
            ObscuredPrefs.SetInt("Talant_Lvl_12", GS.Talants[11].Level);
            GS.Talants[12].Level = BitConverter.ToInt32(data, 64);
            ObscuredPrefs.SetInt("Talant_Lvl_13", GS.Talants[12].Level);
            GS.Talants[13].Level = BitConverter.ToInt32(data, 68);
            ObscuredPrefs.SetInt("Talant_Lvl_14", GS.Talants[13].Level);
            GS.Talants[14].Level = BitConverter.ToInt32(data, 72);
            ObscuredPrefs.SetInt("Talant_Lvl_15", GS.Talants[14].Level);
            GS.Talants[15].Level = BitConverter.ToInt32(data, 76);
            ObscuredPrefs.SetInt("Talant_Lvl_16", GS.Talants[15].Level);
            GS.Talants[16].Level = BitConverter.ToInt32(data, 80);
            ObscuredPrefs.SetInt("Talant_Lvl_17", GS.Talants[16].Level);
            GS.Talants[17].Level = BitConverter.ToInt32(data, 84);
            ObscuredPrefs.SetInt("Talant_Lvl_18", GS.Talants[17].Level);
            GS.Talants[18].Level = BitConverter.ToInt32(data, 88);
            ObscuredPrefs.SetInt("Talant_Lvl_19", GS.Talants[18].Level);
            GS.Talants[19].Level = BitConverter.ToInt32(data, 92);
            ObscuredPrefs.SetInt("Talant_Lvl_20", GS.Talants[19].Level);
            GS.Talants[20].Level = BitConverter.ToInt32(data, 96);
            ObscuredPrefs.SetInt("Talant_Lvl_21", GS.Talants[20].Level);
            GS.Talants[21].Level = BitConverter.ToInt32(data, 100);
            ObscuredPrefs.SetInt("Talant_Lvl_22", GS.Talants[21].Level);
            GS.Talants[22].Level = BitConverter.ToInt32(data, 104);
            ObscuredPrefs.SetInt("Talant_Lvl_23", GS.Talants[22].Level);
            GS.Talants[23].Level = BitConverter.ToInt32(data, 108);
            ObscuredPrefs.SetInt("Talant_Lvl_24", GS.Talants[23].Level);
            GS.Talants[24].Level = BitConverter.ToInt32(data, 112);
            ObscuredPrefs.SetInt("Talant_Lvl_25", GS.Talants[24].Level);
            GS.Talants[25].Level = BitConverter.ToInt32(data, 116);
            ObscuredPrefs.SetInt("Talant_Lvl_26", GS.Talants[25].Level);

            // Because number counts successful loads, only the load that brings it to 1 sets
            // FreeGift_ and requests scene 4; the label line below still runs in this call after
            // LoadLevel returns.
            number++;
            if(number == 1)
            {
            	ObscuredPrefs.SetBool("FreeGift_", true);
            	Application.LoadLevel(4);            	
            }
            Text_SaveDone.text = "Загружено";
        }
    }


    /// <summary>
    /// Resolves a conflict by returning the device's bytes and discarding the server copy, so the
    /// platform receives the local array as the resolved state.
    /// </summary>
    public byte[] OnStateConflict(int slot, byte[] local, byte[] server)
    {
        return local;
    }
}
