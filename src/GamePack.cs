/*
 * Asset holding game-wide tuning numbers, three difficulty values and a loading screen object.
 */
using UnityEngine;

public class GamePack : ScriptableObject {

    public float AreaDistance;
    public float StarFallSpeed;

    public float PointScore;
    public float EasyLevel;
    public float NormalLevel;
    public float HardLevel;

	public GameObject Loading;
}
