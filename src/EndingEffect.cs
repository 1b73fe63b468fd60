/*
 * Plays the ending sequence. Start must run first, to find four effects on the main camera and
 * switch them off. EndThings runs as a coroutine: it claims a static flag so its body runs once,
 * reports scores, enables the effects and audio, and raises target values over about 4.75 seconds
 * before loading level 2. Update eases each current value toward its target with Mathf.Lerp, using
 * a frame-time-scaled fraction. It then writes the result into the effects and the audio volume.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ENDINGEFFECT : MonoBehaviour {

    public NoiseEffect cNoise;
    public VortexEffect cVortex;
    public Fisheye cFishEye;
    public Vignetting cVignetting;

    public GameObject canNot;
    public GameObject scoreKeep;

    /// <summary>
    /// Static, so the flag is shared by every instance; 1 means the ending has started and Update
    /// is driving the effects.
    /// </summary>
    public static int isEndingPlaying = 0;

    public float endingTimer = 0;

    public float cCNoiseGrain = 0f;
    public float cTNoiseGrain;
    public float cCNoiseSize = 1;
    public float cTNoiseSize;

    public float vTMult = 0;

    public float vCRot;
    public float vTRot;

    public float fCYthing = 0;
    public float fTYthing;

    public float vCColor = 0f;
    public float vTColor;
    public float vCBlack = 0;
    public float vTBlack;

    public float audioVCurrent;
    public float audioVTarget;
    // Use this for initialization
    public void Start () {
        cNoise = Camera.main.GetComponent(typeof(NoiseEffect)) as NoiseEffect;
        cVortex = Camera.main.GetComponent(typeof(VortexEffect)) as VortexEffect;
        cFishEye = Camera.main.GetComponent(typeof(Fisheye)) as Fisheye;
        cVignetting = Camera.main.GetComponent(typeof(Vignetting)) as Vignetting;
        cNoise.enabled = false;
        cVortex.enabled = false;
        cFishEye.enabled = false;
        cVignetting.enabled = false;
	}

    public IEnumerator EndThings() {
        if (ENDINGEFFECT.isEndingPlaying == 0) {
            ENDINGEFFECT.isEndingPlaying = 1;

            scoreKeep.SendMessage("ReportScores");
            cNoise.enabled = true;
            cVortex.enabled = true;
            cFishEye.enabled = true;
            cVignetting.enabled = true;

            cTNoiseGrain = 20f;
            cTNoiseSize = 5;

            vTColor = 50f;
            vTMult = .1f;

            audio.Play();
            audioVTarget = 1f;

            yield return new WaitForSeconds(1f);
            canNot.particleEmitter.emit = true;
            yield return new WaitForSeconds(2f);
            vTMult = 1f;
            yield return new WaitForSeconds(1f);
            canNot.particleEmitter.minEmission = 100;
            canNot.particleEmitter.maxEmission = 100;
            fTYthing = 200;
            yield return new WaitForSeconds(.25f);
            vTBlack = 100f;
            yield return new WaitForSeconds(.25f);
            // AudioListener.volume is global, so this mutes all audio, not only this source.
            AudioListener.volume = 0;
            vTBlack = 10000000f;
            yield return new WaitForSeconds(.25f);
			Application.LoadLevel(2);
        }
    }
	// Update is called once per frame
	public void Update () {
        if (ENDINGEFFECT.isEndingPlaying == 1) {
            
            endingTimer += Time.deltaTime;
            // Picks a new random target angle each frame within ±500 times vTMult. When vTMult
            // goes from 0.1 to 1, the vortex jitters ten times harder.
            vTRot = (Random.value - .5f) * 1000*vTMult;

            // With t = deltaTime/2, each frame closes a small share of the gap, about 0.8% at 60
            // fps. So grain only creeps toward 20.
            cCNoiseGrain = Mathf.Lerp(cCNoiseGrain, cTNoiseGrain, Time.deltaTime / 2f);
            cNoise.grainIntensityMax = cCNoiseGrain;

            cCNoiseSize = Mathf.Lerp(cCNoiseSize, cTNoiseSize, Time.deltaTime / 2f);
            cNoise.grainSize= cCNoiseSize;

            vCRot = Mathf.Lerp(vCRot, vTRot, Time.deltaTime*5f);
            cVortex.angle = vCRot;

            fCYthing = Mathf.Lerp(fCYthing, fTYthing, Time.deltaTime / 20f);
            cFishEye.strengthX = fCYthing;

            vCColor = Mathf.Lerp(vCColor, vTColor, Time.deltaTime * 3f);
            cVignetting.chromaticAberrationIntensity = vCColor;

            // vTBlack jumps to 10000000, so even the slow deltaTime/20 step adds about 8300 per
            // frame at 60 fps. The vignette darkens fast.
            vCBlack = Mathf.Lerp(vCBlack, vTBlack, Time.deltaTime/20f);
            cVignetting.vignetteIntensity = vCBlack;

            audioVCurrent = Mathf.Lerp(audioVCurrent, audioVTarget, Time.deltaTime * 5f);
            audio.volume = audioVCurrent;
        }
	}
}
