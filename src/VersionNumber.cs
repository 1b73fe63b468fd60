/*
 * Draws a fixed version label in a fixed screen rectangle on each GUI pass.
 */
using UnityEngine;

[System.Serializable]
public class VersionNumber : MonoBehaviour {

	public void OnGUI () {
        GUI.Label(new Rect(925, 680, 80, 50), "version 1.03");
    }
	
}
