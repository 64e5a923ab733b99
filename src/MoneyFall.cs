/*
 * Animates a group of coin children and pays out the gold when they are done. MoneyAgain gives
 * each coin a random fall clip and sets its sort order, then schedules DestroyMoney 1.2 seconds
 * later. DestroyMoney can show per-coin amounts using a 16-slot text pool on Control, then calls
 * AddGoldForKill and deactivates the group.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class MoneyFall : MonoBehaviour {
	
	/// <summary>
	/// Number is the divisor that splits giveMoney into the amount shown on each coin.
	/// </summary>
	public ObscuredInt Number;
	public AnimationClip[] MoneyFallAnim;
	public ObscuredBool AlreadyDestroy;
	public bool LotMoney;
	Control CTR;
	public Transform Respawn;
	string money;
	void Awake()
	{
		CTR = Game_Statistic.Camera.GetComponent<Control>();
	}

    public void MoneyAgain()
    {
        // An earlier pending DestroyMoney is cancelled only when the group has already been
        // destroyed once.
        if (AlreadyDestroy)
            CancelInvoke("DestroyMoney");
        foreach (Transform trans in this.transform)
        {
            // Random.Range with ints excludes the top value, so the index is 0 to 15 and
            // MoneyFallAnim needs 16 clips.
            trans.animation.clip = MoneyFallAnim[UnityEngine.Random.Range(0, 16)];
            trans.animation.Play();
            if (Game_Statistic.HideMoney)
                trans.renderer.sortingOrder = 0;
            else
                trans.renderer.sortingOrder = 5;
        }
        Invoke ("DestroyMoney", 1.2F);
    }
	
	public void DestroyMoney()
	{
		if(Settings.Switch_GoldText){
			// For example, giveMoney 1000 with Number 4 shows 250 on each coin.
			money = DoubleToText.CheckNumber(System.Math.Round(CTR.giveMoney / Number));
			foreach (Transform trans in this.transform) {
				CTR.TextMoney[Control.TextMoneyNumber].GetComponent<UILabel>().text = money;
				// A pooled label is parented to the coin to take its position, and then moved
				// under Respawn. Unity keeps its world position when the parent changes, so the
				// label stays where the coin was.
				CTR.Text_MoneyRoot[Control.TextMoneyNumber].transform.parent = trans.transform;
				CTR.Text_MoneyRoot[Control.TextMoneyNumber].transform.localPosition = Vector3.zero;
				CTR.TextMoney[Control.TextMoneyNumber].animation.Play();
				CTR.Text_MoneyRoot[Control.TextMoneyNumber].transform.parent = Respawn;
				// Cycles through pool slots 0 to 15, so the text arrays need 16 entries.
				if(Control.TextMoneyNumber < 15)
					Control.TextMoneyNumber++;
				else
					Control.TextMoneyNumber = 0;	
			}
		}
		AlreadyDestroy = true;
		CTR.AddGoldForKill();
		// Cancels a still-pending invoke, so a direct call from Location does not award the gold a
		// second time.
		CancelInvoke ("DestroyMoney");
		NGUITools.SetActive(this.gameObject, false);
    }
}
