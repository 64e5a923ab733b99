/*
 * Starts a coupon purchase: it blocks repeat taps, zeroes the shared Crystal purchase counters,
 * sets the coupon count from this object, then runs the purchase coroutine.
 */
using UnityEngine;
public class CouponBuy_ID : MonoBehaviour {
 public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt buy_coupon_count;
 public GameObject BlockRepeatBuy;
 public Crystal CR;
 public void Buy () {
  NGUITools.SetActive(this.BlockRepeatBuy,true);
  Crystal.fastrepeatpurchase = true;
  Crystal.buy_coupon_count = 0;
  Crystal.buy_bless_count = 0;
  Crystal.buy_crystal_count = 0;
  Crystal.buy_coupon_count = this.buy_coupon_count;
  StartCoroutine(CR.StartPurchase());
 }
}
