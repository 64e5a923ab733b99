using Xunit;

public class SmokeTests : Play
{
	[Fact]
	public void TapsKillTheMonsterForGold()
	{
		Start();
		Run("tap 30", "wait 2");
		Assert.True(Game_Statistic.Gold > 0);
	}
}
