/*
 * Each frame sets the main camera's Vignetting chromatic aberration to a random value from 0 to 2,
 * so it flickers.
 */
using UnityEngine;

[System.Serializable]
public class EndCameraFx : MonoBehaviour
{

	public Vignetting cVignetting;
	
	public float cVigColor;
	
	public void Start()
	{
		cVignetting = Camera.main.GetComponent(typeof(Vignetting)) as Vignetting;
	}
		
	public void  Update (){
		
		cVigColor = 	Random.value *2;
		cVignetting.chromaticAberrationIntensity = cVigColor;
	}
}
