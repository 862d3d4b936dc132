using UnityEngine;

/// <summary>
/// The car's fuel, shared as a static; 1 when full.
/// </summary>
public class UIFuel : MonoBehaviour {
	public static float amount = 1f;
}
