/*
 * Serializable asset that stores a car list together with drift, speed and nitro tuning values and
 * their prices.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CarPack : ScriptableObject {

	public List<Car> Cars = new List<Car>();

	public int ExtraDriftPrice;
    public int ExtraSpeedPrice;

	public float ExtraDrift;
	public float ExtraSpeed;
	public int NitroTimeSpan; 
}
