using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The sound-effects switch, read before every effect. Nothing turns it off.
/// </summary>
public class Audio : MonoBehaviour
{
	public static ObscuredBool Sound = true;
}
