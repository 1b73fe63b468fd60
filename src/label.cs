/*
 * Draws a debug label at this object's screen position, showing its height in pixels measured up
 * from the bottom of the screen.
 */
using UnityEngine;

public class label : MonoBehaviour {
	

	public Vector3 viewPos;
	

	// Update is called once per frame
	public void Update () {
	}
	
	public void OnGUI () {
		viewPos = Camera.main.WorldToViewportPoint(transform.position);
    	GUI.Label (new Rect(viewPos.x * Screen.width, (1-viewPos.y) * Screen.height, 200, 20), "Y: " + viewPos.y * Screen.height); 
	}
	
	

	
	
}
