/*
 * Pulses this object's y scale between 0.03 and 0.055 along half a sine wave, starting again about
 * every 1.57 s.
 */
using Object = UnityEngine.Object;
using Console = System.Console;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class MM_Pulser : MonoBehaviour {
	public float pulsetick;
	public virtual void  Update (){
		// pulsetick grows by 2 per second until it passes about π and then drops back to 0, so the
		// sine stays at or above zero.
		if(pulsetick < 3.14159f) {
			pulsetick += Time.deltaTime * 2.0f;
		}else {
			pulsetick = 0;
		}
		transform.localScale = new Vector3(transform.localScale.x,0.03f + (Mathf.Sin(pulsetick) / 40),transform.localScale.z);
	}
	public virtual void  Main (){}
}
