using UnityEngine;

/// <summary>
/// A crystal or bless pack button, after CouponBuy_ID: one of its two counts is set.
/// </summary>
public class PackBuy_ID : MonoBehaviour {
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt buy_crystal_count;
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt buy_bless_count;
	public GameObject BlockRepeatBuy;
	public Crystal CR;
	public void Buy () {
		NGUITools.SetActive(BlockRepeatBuy, true);
		Crystal.fastrepeatpurchase = true;
		Crystal.buy_coupon_count = 0;
		Crystal.buy_crystal_count = buy_crystal_count;
		Crystal.buy_bless_count = buy_bless_count;
		StartCoroutine(CR.StartPurchase());
	}
}
