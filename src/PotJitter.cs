/*
 * Each frame writes random values within ±multiplier/2 straight into the x and z components of the
 * rotation quaternion, shaking the object. setmult changes the strength.
 */
using UnityEngine;

[System.Serializable]
public class PotJitter : MonoBehaviour {

	
	public float multiplier;
	
	// Update is called once per frame
	public void Update () {
		float randX;
		randX = (Random.value - .5f) * multiplier;
		Quaternion rotX = this.transform.rotation;
		rotX.x = randX;
		this.transform.rotation = rotX;
		float randZ;
		randZ = (Random.value - .5f) * multiplier;
		Quaternion rotZ = this.transform.rotation;
		rotZ.z = randZ;
		this.transform.rotation = rotZ;
	}
	
	public void setmult (float mult) {
		multiplier = mult;
	}
	
}
