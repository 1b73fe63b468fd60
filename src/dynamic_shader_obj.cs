/*
 * Blends a material's specular, rim, environment and ambient settings from one preset state to
 * another. Each array holds one entry per state, indexed by current_state and next_state.
 * GoTo_State sets the target, and Update moves transition_index from 0 to 1 at rate per second,
 * then makes the target current. Accessing renderer.material works on this renderer's own copy of
 * the material.
 */
using Object = UnityEngine.Object;
using Console = System.Console;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class dynamic_shader_obj : MonoBehaviour {
	/// <summary>
	/// Both state fields index every property array, so each array needs an entry for each state
	/// used; a shorter array throws when Update reads it.
	/// </summary>
	public int current_state;
	public int next_state;
	public float transition_index = 0.0f;
	public float rate;
	public Color[] spec;
	public Color[] rimcolor;
	public float[] rimintensity;
	public float[] envmapint;
	public Color[] Ambientcol;
	public float[] Ambientint;
	public Cubemap[] cubemap;
	public virtual void  Update (){
		// With rate 2 a blend takes about 0.5 s. The last step may carry the index just past 1,
		// which Lerp clamps, before the state switches and the index drops to 0.
		if(current_state != next_state) {
			if(transition_index < 1) {
				transition_index += Time.deltaTime * rate;
			}else {
				current_state = next_state;
				transition_index = 0;
			}
		}else {
			transition_index = 0;
		}
		renderer.material.SetColor("_SpecColor",Color.Lerp(spec[current_state],spec[next_state],transition_index));
		renderer.material.SetColor("_RimlightColor",Color.Lerp(rimcolor[current_state],rimcolor[next_state],transition_index));
		renderer.material.SetFloat("_RimlightIntensity",Mathf.Lerp(rimintensity[current_state],rimintensity[next_state],transition_index));
		renderer.material.SetFloat("_EnvMapIntensity",Mathf.Lerp(envmapint[current_state],envmapint[next_state],transition_index));
		renderer.material.SetColor("_AmbientColor",Color.Lerp(Ambientcol[current_state],Ambientcol[next_state],transition_index));
		renderer.material.SetFloat("_AmbientIntensity",Mathf.Lerp(Ambientint[current_state],Ambientint[next_state],transition_index));
		// The cubemap is not blended: it switches to the target as soon as next_state changes.
		renderer.material.SetTexture("_EnvMap",cubemap[next_state]);
	}
	
	/// <summary>
	/// Changing the target during a blend keeps the current index. For example, at 0.6 on the way
	/// from state 0 to 1, GoTo_State(2) blends state 0 toward state 2 at 0.6.
	/// </summary>
	public virtual void  GoTo_State ( int next  ){
		next_state = next;
	}
	
	/// <summary>
	/// Returns the live array, so a caller's edits change this object's blend values directly.
	/// </summary>
	public virtual Color[] spec_get (){
		return spec;
	}
	
	/// <summary>
	/// Copies each element into a new array, so later changes to the caller's array do not affect
	/// this object; a null argument throws.
	/// </summary>
	public virtual void  spec_set ( Color[] new_spec  ){
		spec = new Color[new_spec.Length];
		for (int i = 0;i < new_spec.Length; i++) {
			spec[i] = new_spec[i];
		}
	}
	
	public virtual Color[] rimcolor_get (){
		return rimcolor;
	}
	
	public virtual void  rimcolor_set ( Color[] new_rimcolor  ){
		rimcolor = new Color[new_rimcolor.Length];
		for (int i = 0;i < new_rimcolor.Length; i++) {
			rimcolor[i] = new_rimcolor[i];
		}
	}
	
	public virtual float[] rimintensity_get (){
		return rimintensity;
	}
	
	public virtual void  rimintensity_set ( float[] new_rimintensity  ){
		rimintensity = new float[new_rimintensity.Length];
		for (int i = 0;i < new_rimintensity.Length; i++) {
			rimintensity[i] = new_rimintensity[i];
		}
	}
	
	public virtual float[] envmapint_get (){
		return envmapint;
	}
	
	public virtual void  envmapint_set ( float[] new_envmapint  ){
		envmapint = new float[new_envmapint.Length];
		for (int i = 0;i < new_envmapint.Length; i++) {
			envmapint[i] = new_envmapint[i];
		}
	}
	
	public virtual Color[] Ambientcol_get (){
		return Ambientcol;
	}
	
	public virtual void  Ambientcol_set ( Color[] new_Ambientcol  ){
		Ambientcol = new Color[new_Ambientcol.Length];
		for (int i = 0;i < new_Ambientcol.Length; i++) {
			Ambientcol[i] = new_Ambientcol[i];
		}
	}
	
	public virtual float[] Ambientint_get (){
		return Ambientint;
	}
	
	public virtual void  Ambientint_set ( float[] new_Ambientint  ){
		Ambientint = new float[new_Ambientint.Length];
		for (int i = 0;i < new_Ambientint.Length; i++) {
			Ambientint[i] = new_Ambientint[i];
		}
	}
	
	public virtual Cubemap[] cubemap_get (){
		return cubemap;
	}
	
	/// <summary>
	/// The new array holds the same Cubemap references; only the array itself is new.
	/// </summary>
	public virtual void  cubemap_set ( Cubemap[] new_cubemap  ){
		cubemap = new Cubemap[new_cubemap.Length];
		for (int i = 0;i < new_cubemap.Length; i++) {
			cubemap[i] = new_cubemap[i];
		}
	}
	
	public virtual void  Main (){}
}
