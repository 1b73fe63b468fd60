// Stand-in for Unity's camera image effects (NoiseEffect, VortexEffect, Fisheye, Vignetting): they
// keep the values the scripts set and draw nothing.
using UnityEngine;

public class NoiseEffect : MonoBehaviour
{
	public float grainIntensityMax;
	public float grainSize;
}

public class VortexEffect : MonoBehaviour
{
	public float angle;
}

public class Fisheye : MonoBehaviour
{
	public float strengthX;
}

public class Vignetting : MonoBehaviour
{
	public float vignetteIntensity;
	public float chromaticAberrationIntensity;
}
