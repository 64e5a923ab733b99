using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// One achievement of CheckAch.Achievements. Reward is the percent it adds to all damage.
/// </summary>
public class Achievements : MonoBehaviour
{
	public ObscuredBool open;
	public UISprite Icon;
	public ObscuredFloat Reward;

	public void AddReward()
	{
		Game_Statistic.AchBonusDps += Reward / 100f;
	}
}
