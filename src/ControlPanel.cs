/*
 * Opens and closes a UI panel, and the panel's GameObject name decides what it shows. OpenPanel
 * pushes the particle camera back and activates the panel. It records the panel in the shared
 * Game_Statistic.OpenPanel, hides money sprites or prepares a bless reset, then fills labels for
 * that panel. ClosePanel reads that shared record to undo those steps, so OpenPanel must run
 * first. It then parks this object off-screen and deactivates it.
 */
using UnityEngine;
/// <summary>
/// Окно-панель управления, открыть и закрыть.
/// </summary>
public class ControlPanel : MonoBehaviour {
 public Camera ParticleCamera;
 public Camera BlessCamera;
 public GameObject Panel;
 public GameObject Panel_after_resetBless;
 public GameObject Info_Restart_Text;
 public GameObject Cannot_Restart_Text;
 public UILabel Text_CrystalSoul;
 public UILabel Text_id;
 public UILabel Text_id_history;
 public UILabel UnusedBless;
 public UILabel Text_Buy;
 public UILabel Text_Accept_Restart;
 public UILabel Text_Cost_1;
 public UILabel Text_Cost_2;
 public UILabel Text_Cost_3;
 public UILabel Text_Cost_4;
 public UILabel Text_Cost_5;
 public UILabel Text_Cost_11;
 public UILabel Text_Cost_12;
 public UILabel Text_Cost_13;
 public UILabel Text_Cost_14;
 public UILabel Text_Cost_15;
 public UILabel Text_Cost_Multipack;
 public UILabel Text_Cost_Offline;
 public UILabel Text_Cost_2x;
//------Bless Temple------------
 public UILabel Text_Cost_once_1;
 public UILabel Text_Cost_once_2;
 public UILabel Text_Cost_once_3;
 public UILabel Text_Cost_once_4;
 public UILabel Text_Cost_once_5;
 public UILabel Text_Bless_Cost_once_1;
 public UILabel Text_Bless_Cost_once_2;
 public UILabel Text_Bless_Cost_once_3;
 public UILabel Text_Bless_Cost_once_4;
 public UILabel Text_Bless_Cost_once_5;
 public GameObject Father;
 public GameObject Check;
 public GameObject BuyInfo;
 public GameObject Button_Buy_Mass;
 /// <summary>
 /// Off-screen position this object is moved to on close; OpenPanel brings Panel back by setting it
 /// to zero.
 /// </summary>
 Vector3 ClosePosition = new Vector3(1660, 900, 0);
 /// <summary>
 /// Cameras are looked up by tag once, replacing any Inspector values; if a tag has no object, the
 /// lookup returns null and reading .camera throws.
 /// </summary>
 void Awake () {
  this.ParticleCamera = GameObject.FindGameObjectWithTag("CameraParticle").camera;
  this.BlessCamera = GameObject.FindGameObjectWithTag("CameraBless").camera;
 }
 public void OpenPanel () {
  // Lower depth draws the particle camera beneath higher-depth cameras while a panel is open;
  // ClosePanel sets it back to 1.
  ParticleCamera.depth = -1;
  NGUITools.SetActive(Panel, true);
  Game_Statistic.OpenPanel = Panel;
  // Если это не Панель Благословлений (1й этап).
  if (Panel.name != "Panel_Info_Bless_Reset") {
   Game_Statistic.HideMoney = true;
   GameObject[] Money = GameObject.FindGameObjectsWithTag("Money");
   foreach(GameObject M in Money) {
    // Sorting order 0 drops money sprites behind the panel; ClosePanel restores 5.
    M.renderer.sortingOrder = 0;
   }   
  } // end 'Если это не Панель Благословлений (1й этап).'  
  else {
   Game_Statistic.Camera.GetComponent<Game_Statistic>().CheckTextBlessCost();
   // This needs a BlessIcon on the same object; its Father becomes the unit the reset acts on.
   Game_Statistic.UnitForResetBless = this.GetComponent<BlessIcon>().Father;
  } // end 'Если это Панель Благословлений (1й этап).'
  Panel.transform.localPosition = Vector3.zero;
  if(Panel.name == "Panel_Info_Restart") {
   // The "{0:#,###0}" format groups thousands and keeps at least one digit: 1234567 becomes
   // "1,234,567" and 0 becomes "0" (the separator follows the current culture).
   double NewSoul = Game_Statistic.Earned_Crystal;
   if (Localization.language == "Russian")
    Text_CrystalSoul.text = "получите " + string.Format("{0:#,###0}", NewSoul) + " кристаллов душ.";
   else
    Text_CrystalSoul.text = "get " + string.Format("{0:#,###0}", NewSoul) + " crystals of souls.";
   // When restart is not allowed, the explanatory text is swapped and the accept label turns red.
   if(!Game_Statistic.CanRestart) {
    NGUITools.SetActive(Info_Restart_Text,false);
    NGUITools.SetActive(Cannot_Restart_Text,true);
    Text_Accept_Restart.color = Color.red;
   }
   else {
    NGUITools.SetActive(Info_Restart_Text,true);
    NGUITools.SetActive(Cannot_Restart_Text,false);
    Text_Accept_Restart.color = Color.white;
   }
  }
  else if(Panel.name == "Panel_Info_About") {
   Text_id.text = "id: " + Flurry.id_flurry;
  }
  else if(Panel.name == "Panel_Info_Info_History") {
   Text_id_history.text = "id: " + Flurry.id_flurry;
  }
  else if(Panel.name == "Panel_Info_Bless") {
   BlessCamera.enabled = true;
   // Green means at least one free bless can be spent.
   if(Game_Statistic.Free_Bless > 0)
    Text_Buy.color = Color.green;
   else
    Text_Buy.color = Color.red;
   int Free_Bless = Game_Statistic.Free_Bless;
   UnusedBless.text = "" + string.Format("{0:#,###0}", Free_Bless);   
  }
  else if(Panel.name == "Panel_BuyCrystal") {
   Game_Statistic.Camera.GetComponent<Game_Statistic>().CheckCrystalBuyText();
   // Prices are read by fixed position in AllPurchasableItems, so the list must hold at least 28
   // entries (indices up to 27 are read below) in this order.
   Text_Cost_1.text = "" + Unibiller.AllPurchasableItems[0].localizedPriceString;
   Text_Cost_2.text = "" + Unibiller.AllPurchasableItems[1].localizedPriceString;
   Text_Cost_3.text = "" + Unibiller.AllPurchasableItems[2].localizedPriceString;
   Text_Cost_4.text = "" + Unibiller.AllPurchasableItems[3].localizedPriceString;
   Text_Cost_5.text = "" + Unibiller.AllPurchasableItems[4].localizedPriceString;
   Text_Cost_once_1.text = "" + Unibiller.AllPurchasableItems[11].localizedPriceString;
   Text_Cost_once_2.text = "" + Unibiller.AllPurchasableItems[12].localizedPriceString;
   Text_Cost_once_3.text = "" + Unibiller.AllPurchasableItems[13].localizedPriceString;
   Text_Cost_once_4.text = "" + Unibiller.AllPurchasableItems[14].localizedPriceString;
   Text_Cost_once_5.text = "" + Unibiller.AllPurchasableItems[15].localizedPriceString;
  }
  else if(Panel.name == "Panel_BuyBless") {
   Game_Statistic.Camera.GetComponent<Game_Statistic>().CheckCrystalBuyText();
   Text_Cost_11.text = "" + Unibiller.AllPurchasableItems[5].localizedPriceString;
   Text_Cost_12.text = "" + Unibiller.AllPurchasableItems[6].localizedPriceString;
   Text_Cost_13.text = "" + Unibiller.AllPurchasableItems[7].localizedPriceString;
   Text_Cost_14.text = "" + Unibiller.AllPurchasableItems[8].localizedPriceString;
   Text_Cost_15.text = "" + Unibiller.AllPurchasableItems[9].localizedPriceString;
   Text_Bless_Cost_once_1.text = "" + Unibiller.AllPurchasableItems[16].localizedPriceString;
   Text_Bless_Cost_once_2.text = "" + Unibiller.AllPurchasableItems[17].localizedPriceString;
   Text_Bless_Cost_once_3.text = "" + Unibiller.AllPurchasableItems[18].localizedPriceString;
   Text_Bless_Cost_once_4.text = "" + Unibiller.AllPurchasableItems[19].localizedPriceString;
   Text_Bless_Cost_once_5.text = "" + Unibiller.AllPurchasableItems[20].localizedPriceString;
  } else if(Panel.name == "Panel_Info_BuyMulti") {
   Text_Cost_Multipack.text = "" + Unibiller.AllPurchasableItems[10].localizedPriceString;
   Text_Cost_2x.text = "" + Unibiller.AllPurchasableItems[26].localizedPriceString;
   Text_Cost_Offline.text = "" + Unibiller.AllPurchasableItems[27].localizedPriceString;
  } else if(Panel.name == "Panel_Info_Enchant") {
   // The enchant table always opens on its enchant view, with the lottery and info views hidden.
   NGUITools.SetActive(Enchante_Table.Et.Panel_Enchant,true);
   NGUITools.SetActive(Enchante_Table.Et.Panel_BuyLottery,false);
   NGUITools.SetActive(Enchante_Table.Et.Panel_Info,false);
   Enchante_Table.Et.Text_Cost_Coupon_1.text = "" + Unibiller.AllPurchasableItems[21].localizedPriceString;
   Enchante_Table.Et.Text_Cost_Coupon_2.text = "" + Unibiller.AllPurchasableItems[22].localizedPriceString;
   Enchante_Table.Et.Text_Cost_Coupon_3.text = "" + Unibiller.AllPurchasableItems[23].localizedPriceString;
   Enchante_Table.Et.Text_Cost_Coupon_4.text = "" + Unibiller.AllPurchasableItems[24].localizedPriceString;
   Enchante_Table.Et.Text_Cost_Coupon_5.text = "" + Unibiller.AllPurchasableItems[25].localizedPriceString;
  }
 }
 public void ClosePanel () {
  ParticleCamera.depth = 1;
  // Nothing shared is reset if no panel was recorded as open.
  if(Game_Statistic.OpenPanel != null) {
   // The bless camera is switched off only for the panel that enabled it.
   if(Game_Statistic.OpenPanel.name == "Panel_Info_Bless") {
    BlessCamera.enabled = false;
   }
   // For the bless reset and buy-bless panels, money stays hidden and the open-panel record moves
   // to Panel_after_resetBless, so the next close handles that panel instead of clearing the
   // record.
   if(Game_Statistic.OpenPanel.name != "Panel_Info_Bless_Reset"  && Game_Statistic.OpenPanel.name != "Panel_BuyBless") {
    Game_Statistic.HideMoney = false;
    GameObject[] Money = GameObject.FindGameObjectsWithTag("Money");
    foreach(GameObject M in Money) {
     M.renderer.sortingOrder = 5;
    }
    Game_Statistic.OpenPanel = null;
   }
   else {
    Game_Statistic.OpenPanel = Panel_after_resetBless;
   }
  }
  // The object is moved to ClosePosition before it is deactivated.
  this.gameObject.transform.localPosition = ClosePosition;
  NGUITools.SetActive(this.gameObject, false);
 }
}
