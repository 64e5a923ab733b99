/*
 * Offers a rewarded video: CheckCanShow shows the reward label only while an ad is ready, and
 * ShowVideo adds giveMoneyVideo to gold only for a Finished result, counting each such play in
 * TotalVideoPlay.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The video offer: shown while an ad is ready, it pays Control.giveMoneyVideo for a watched video.
/// </summary>
public class VideoPlay : MonoBehaviour
{
	public static ObscuredInt TotalVideoPlay;

	void Awake()
	{
		TotalVideoPlay = ObscuredPrefs.GetInt("TotalVideoPlay", 0);
	}

	void Start()
	{
		// The format groups thousands and keeps at least one digit, so 12345 shows as "12,345"
		// (separator by culture) and 0 as "0".
		Game_Statistic.GS.Stat_VideoPlayed.text = string.Format("{0:#,###0}", (int)TotalVideoPlay);
	}

	public void CheckCanShow()
	{
		Game_Statistic GS = Game_Statistic.GS;
		NGUITools.SetActive(GS.Text_Video.gameObject, Advertisement.IsReady());
		if (Advertisement.IsReady())
		{
			GS.CC.CheckGiveMoneyForVideo();
			GS.Text_Video.text = "+" + DoubleToText.CheckNumber(GS.CC.giveMoneyVideo);
		}
	}

	public void ShowVideo()
	{
		Advertisement.Show(null, new ShowOptions { resultCallback = result => {
			if (result == ShowResult.Finished)
			{
				Game_Statistic GS = Game_Statistic.GS;
				Game_Statistic.Gold += GS.CC.giveMoneyVideo;
				GS.CC.Text_Gold.text = DoubleToText.CheckNumber(Game_Statistic.Gold);
				TotalVideoPlay += 1;
				// Saved on every finished video, so the count survives a restart.
				ObscuredPrefs.SetInt("TotalVideoPlay", TotalVideoPlay);
				GS.Stat_VideoPlayed.text = string.Format("{0:#,###0}", (int)TotalVideoPlay);
			}
		} });
	}
}
