using UnityEngine;

/// <summary>
/// Extra type
/// </summary>
public enum ExtraType
{
	/// <summary>
	/// The drift extra.
	/// </summary>
	DriftType = 0,
	/// <summary>
	/// The speed extra.
	/// </summary>
	SpeedType = 1
}
