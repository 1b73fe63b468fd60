/*
 * Plays a page's open or close animation once and shifts the page by pOffset along y. TurnForward
 * lowers it 0.8 s after the open animation starts, while TurnBack raises it at once.
 */
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Console = System.Console;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class MM_PageAnimator : MonoBehaviour {
	private AnimationState openAnim;
	private AnimationState closeAnim;
	public float pOffset;
	public virtual void  Start (){
		animation.Stop();
		animation.wrapMode = WrapMode.Once;
		openAnim = animation["open"];
		closeAnim = animation["close"];
		openAnim.speed = 1;
		closeAnim.speed = 1;
	}
	public virtual System.Collections.IEnumerator  TurnForward (){
		animation.Play("open");
		yield return new WaitForSeconds (0.8f);
		// A forward turn followed later by a back turn returns the page to its first height; for
		// example, with pOffset 0.1 it drops by 0.1 and then rises by 0.1.
		transform.position = new Vector3(transform.position.x,transform.position.y - pOffset,transform.position.z);
	}
	public virtual void  TurnBack (){
		animation.Play("close");
		transform.position = new Vector3(transform.position.x,transform.position.y + pOffset,transform.position.z);
	}
	public virtual void  Main (){}
}
