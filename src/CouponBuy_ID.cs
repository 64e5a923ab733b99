using UnityEngine;
public class CouponBuy_ID : MonoBehaviour {
 public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt buy_coupon_count;
 public GameObject BlockRepeatBuy;
 public Crystal CR;
 public void Buy () {
  // The blocker stays active to stop repeat taps while the purchase runs.
  NGUITools.SetActive(this.BlockRepeatBuy,true);
  Crystal.fastrepeatpurchase = true;
  CodeStage.AntiCheat.ObscuredTypes.ObscuredInt _id = 0;
  // All three counts are zeroed first so only the coupon count is set for this purchase.
  Crystal.buy_coupon_count = _id;
  Crystal.buy_bless_count = _id;
  Crystal.buy_crystal_count = _id;
  Crystal.buy_coupon_count = this.buy_coupon_count;
  StartCoroutine(CR.StartPurchase());
 }
}
