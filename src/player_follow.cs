/*
 * Moves this object every frame so its position equals the player's position plus the three
 * offsets, setting x, y and z in turn; its rotation is never changed.
 */
using UnityEngine;

[System.Serializable]
public class player_follow : MonoBehaviour
{
	public Transform player;
	public float Xoffset = -24.0f;
	public float Yoffset = -4.0f;
	public float Zoffset = 29.5f;
	
	public virtual void Update () {
		
		float x = player.transform.position.x + Xoffset;
		this.transform.position = this.transform.position + new Vector3(x - transform.position.x,0f,0f);
		float y = player.transform.position.y + Yoffset;
		this.transform.position = this.transform.position + new Vector3(0f,y - transform.position.y,0f);
		float z = player.transform.position.z + Zoffset;
		this.transform.position = this.transform.position + new Vector3(0f,0f,z - transform.position.z);
	}
}
