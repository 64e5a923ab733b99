/// <summary>
/// Created by Game_Statistic and CheckAch; holds nothing.
/// </summary>
public class GameCenter
{
}
