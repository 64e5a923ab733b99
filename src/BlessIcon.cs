using UnityEngine;

/// <summary>
/// The bless icon of a unit card; Father is that unit.
/// </summary>
public class BlessIcon : MonoBehaviour
{
	public GameObject Father;
}
