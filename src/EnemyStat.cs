using System;

/// <summary>
/// Monster HP and gold per location as text, index = location - 1. HP starts at 10 and grows 15 % a
/// location; every fifth location is a boss with ten times the HP; gold is a tenth of the HP.
/// </summary>
public class EnemyStat
{
	public static string[] HP = new string[5000];
	public static string[] Money = new string[5000];

	static EnemyStat()
	{
		for (int i = 0; i < HP.Length; i++)
		{
			double hp = Math.Ceiling(10 * Math.Pow(1.15, i)) * ((i + 1) % 5 == 0 ? 10 : 1);
			HP[i] = hp.ToString("R");
			Money[i] = Math.Ceiling(hp / 10).ToString("R");
		}
	}
}
