using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The x1, x_10, x_25 and x_100 buttons: how many unit levels one Buy takes.
/// </summary>
public class X_SelectBuy : MonoBehaviour
{
	public static ObscuredInt LevelAdd = 1;
	public ObscuredInt Amount;

	public void Select()
	{
		LevelAdd = Amount;
	}
}
