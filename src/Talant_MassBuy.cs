/*
 * While a press is held, this repeats a purchase every frame after a half-second delay. It calls
 * TB.BuyTalant, or TB.BuyTalants_1000 when mass is set, and only while TalantBuy.Father's Number
 * is 12.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Talant_MassBuy : MonoBehaviour
{
	private bool isPressed;

	private bool isDrag;

	private float time_pressed;

	private float timed_fast_pressed;

	public TalantBuy TB;

	public bool mass;

	private void OnDrag()
	{
		this.isDrag = true;
		this.isPressed = false;
		this.time_pressed = 0f;
	}

	/// <summary>
	/// Each call flips the pressed state. A call that comes right after a drag only clears the drag
	/// flag and leaves the button released.
	/// </summary>
	private void OnPress()
	{
		if (this.isDrag)
		{
			this.isPressed = false;
			this.time_pressed = 0f;
			this.isDrag = false;
			return;
		}
		if (!this.isPressed)
		{
			this.time_pressed = 0.5f;
			this.isPressed = true;
			return;
		}
		this.isPressed = false;
	}

	private void Update()
	{
		if (this.isPressed)
		{
			if ((double)this.time_pressed > 0.0)
			{
				this.time_pressed -= Time.deltaTime;
				return;
			}
			if (TalantBuy.Father.Number == 12)
			{
				if (!this.mass)
				{
					this.TB.BuyTalant();
					return;
				}
				this.TB.BuyTalants_1000();
			}
		}
	}
}
