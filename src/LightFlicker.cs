/*
 * Sets the light intensity each frame to a random value from minpower to minpower plus multiplier.
 */
using UnityEngine;

[System.Serializable]
public class LightFlicker : MonoBehaviour {
	public float duration;
	public float minpower;
	public float multiplier;

	public void Update () {
		light.intensity =Random.value * multiplier + minpower ; 

	}
	
	public void setmult (float mult) {
		multiplier = mult;
	}
	

}
