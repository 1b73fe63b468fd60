/*
 * Eases the camera between an indoor and an outdoor spot, and adds each frame's time to
 * scorekeeper's indoor or outdoor total, picked by which spot is targeted; inside_outside swaps
 * the target.
 */
using UnityEngine;
	
public class camera_move : MonoBehaviour {
	
	public Vector3 inside = new Vector3(0.3f, 35.5f, -6.3f);
	public Vector3 outside = new Vector3(14, 19, -18);
	
	public Vector3 currentpos = new Vector3(14, 19, -18);
	public Vector3 targetpos = new Vector3(14, 19, -18);
	
	private bool in_house = false;
	
	public void Start ()
	{
	}
	
	public void Update()
	{
		if (this.currentpos != this.targetpos)
		{
			this.currentpos = this.transform.localPosition;
			// Each frame covers deltaTime*2 of the remaining gap, so at 60 fps that is about 3.3%
			// per frame.
			this.transform.localPosition = Vector3.Lerp (this.currentpos, this.targetpos, Time.deltaTime * 2);
		}
		
		if (this.targetpos == this.outside)
			scorekeeper.st_time_outdoors += Time.deltaTime;
		else if (this.targetpos == this.inside)
			scorekeeper.st_time_indoors += Time.deltaTime;
	}
	
	public void inside_outside()
	{
		if (in_house == true)
		{
			this.targetpos = outside;
			in_house = false;
		}
		else
		{
			this.targetpos = inside;
			in_house = true;
		}
	}
}
