/*
 * Sets the playback rules for a character's named animation clips and exposes calls to crossfade,
 * restart or stop them.
 */
using Object = UnityEngine.Object;
using Console = System.Console;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class animator_frenemy : MonoBehaviour {
	private AnimationState idleAnim;
	private AnimationState walkingAnim;
	private AnimationState cheerAnim;
	private AnimationState attack1Anim;
	private AnimationState attack2Anim;
	private AnimationState attack3Anim;
	private AnimationState dieAnim;
	private AnimationState pryopenAnim;
	private AnimationState pryopen2Anim;
	/// <summary>
	/// Clips loop by default. Only die and the two pryopen clips play once, and the pryopen clips
	/// run at half speed. Every named clip must exist, or reading its state fails.
	/// </summary>
	public virtual void  Start (){
		animation.Stop();
		animation.wrapMode = WrapMode.Loop;
		idleAnim = animation["idle"];
		walkingAnim = animation["walking"];
		cheerAnim = animation["cheer"];
		attack1Anim = animation["attack1"];
		attack2Anim = animation["attack2"];
		attack3Anim = animation["attack3"];
		dieAnim = animation["die"];
		pryopenAnim = animation["pryopen"];
		pryopen2Anim = animation["pryopen2"];
		dieAnim.wrapMode = WrapMode.Once;
		pryopenAnim.wrapMode = WrapMode.Once;
		pryopen2Anim.wrapMode = WrapMode.Once;
		idleAnim.speed = 1;
		walkingAnim.speed = 1;
		cheerAnim.speed = 1;
		attack1Anim.speed = 1;
		attack2Anim.speed = 1;
		attack3Anim.speed = 1;
		dieAnim.speed = 1;
		pryopenAnim.speed = 0.5f;
		pryopen2Anim.speed = 0.5f;
	}
	public virtual void  FadeAnim ( string anim  ){
		// Blends from whatever is playing over 0.1 s, so the change is not abrupt.
		animation.CrossFade(anim,0.1f);
	}
	/// <summary>
	/// Stops every clip first, so the new clip starts from its beginning with no blend.
	/// </summary>
	public virtual void  PlayAnim ( string anim  ){
		animation.Stop();
		animation.Play(anim);
	}
	public virtual void  StopAnim (){
		animation.Stop();
	}
	public virtual void  Main (){}
}
