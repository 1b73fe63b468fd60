/*
 * Sets the playback rules for the player character's named animation clips, starts it in idle, and
 * exposes calls to crossfade, restart or stop them.
 */
using Object = UnityEngine.Object;
using Console = System.Console;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class animator_player : MonoBehaviour {
	private AnimationState idleAnim;
	private AnimationState walkingAnim;
	private AnimationState armChangeAnim;
	private AnimationState plungingAnim;
	private AnimationState channelAnim;
	private AnimationState dustingAnim;
	private AnimationState pokingAnim;
	private AnimationState stirringAnim;
	private AnimationState sweepingAnim;
	private AnimationState cheerAnim;
	private AnimationState attack1Anim;
	private AnimationState attack2Anim;
	private AnimationState attack3Anim;
	private AnimationState dieAnim;
	private AnimationState pryopenAnim;
	private AnimationState pryopen2Anim;
	/// <summary>
	/// Every named clip must exist, or reading its state fails.
	/// </summary>
	public virtual void  Start (){
		animation.Stop();
		animation.wrapMode = WrapMode.Loop;
		idleAnim = animation["idle"];
		walkingAnim = animation["walking"];
		armChangeAnim = animation["armchange"];
		plungingAnim = animation["plunging"];
		channelAnim = animation["channel"];
		dustingAnim = animation["dusting"];
		pokingAnim = animation["poking"];
		stirringAnim = animation["stirring"];
		sweepingAnim = animation["sweeping"];
		cheerAnim = animation["cheer"];
		attack1Anim = animation["attack1"];
		attack2Anim = animation["attack2"];
		attack3Anim = animation["attack3"];
		dieAnim = animation["die"];
		pryopenAnim = animation["pryopen"];
		pryopen2Anim = animation["pryopen2"];
		// These five clips play once; all other clips keep the looping default set above.
		armChangeAnim.wrapMode = WrapMode.Once;
		channelAnim.wrapMode = WrapMode.Once;
		pryopenAnim.wrapMode = WrapMode.Once;
		pryopen2Anim.wrapMode = WrapMode.Once;
		stirringAnim.wrapMode = WrapMode.Once;
		// Idle runs at a quarter speed, armchange at double speed and stirring at half speed; all
		// other clips run at normal speed.
		idleAnim.speed = 0.25f;
		walkingAnim.speed = 1;
		armChangeAnim.speed = 2;
		plungingAnim.speed = 1;
		channelAnim.speed = 1;
		dustingAnim.speed = 1;
		pokingAnim.speed = 1;
		stirringAnim.speed = 0.5f;
		sweepingAnim.speed = 1;
		cheerAnim.speed = 1;
		attack1Anim.speed = 1;
		attack2Anim.speed = 1;
		attack3Anim.speed = 1;
		dieAnim.speed = 1;
		pryopenAnim.speed = 1;
		pryopen2Anim.speed = 1;
		// Starts idle right after setup, so the player is animated before any other call arrives.
		animation.Play("idle");
	}
	public virtual void  FadeAnim ( string anim  ){
		// A 0.25 s blend from whatever is playing, longer than the 0.1 s the other character uses.
		animation.CrossFade(anim,0.25f);
	}
	public virtual void  PlayAnim ( string anim  ){
		animation.Stop();
		// Stops every clip first, so the new clip starts from its beginning with no blend.
		animation.Play(anim);
	}
	public virtual void  StopAnim (){
		animation.Stop();
	}
	public virtual void  Main (){}
}
