using UnityEngine;
[System.Serializable]
public class UVSmoothAnimate : MonoBehaviour {
	public float scrollSpeedU = 0.5f; //Scroll Value Around The UV Space
	public float scrollSpeedV = 0.5f; 
	public bool u=false; //UV-GUI To Easily Select
	public bool v=false;
	
	public void  Update (){
		// Modulo 1 keeps the offset in [0, 1). At speed 0.5, t = 3 s gives 0.5.
		var UcoordToMove = ( Time.time * scrollSpeedU) % 1; //Set The Animated Value
		var VcoordToMove = ( Time.time * scrollSpeedV) % 1;
		
		// With both flags false no offset is written and the last one stays.
		if (u && v)
			renderer.material.SetTextureOffset ("_MainTex",  new Vector2 (UcoordToMove,VcoordToMove));
		else if (u)
			renderer.material.SetTextureOffset ("_MainTex",  new Vector2 (UcoordToMove,0));
		else if (v)
			renderer.material.SetTextureOffset ("_MainTex",  new Vector2 (0,VcoordToMove));
	}
}
