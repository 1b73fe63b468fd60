/*
 * Runs a menu laid out as a magazine with four pages (0 to 3), turning them and showing only the
 * controls that belong to the page on view. NextPage and PrevPage change currentPage, play a page
 * sound, send a turn message to the page object and then start PageCheck, which raises or lowers
 * the button groups and shows or hides the arrow markers for that page. Start first sets up page 0
 * and then loads the saved settings. Quality, sound and tutorial settings are kept in PlayerPrefs,
 * and each change also moves a marker arrow on page 3's controls.
 */
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Console = System.Console;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class MM_MagazineController : MonoBehaviour {
	/// <summary>
	/// Indexed by currentPage only while turning, so at least four entries are needed; entry 0
	/// never receives a turn message.
	/// </summary>
	public GameObject[] magPages;
	/// <summary>
	/// Two objects whose renderers PageCheck switches: on page 0 only the first shows, on page 3
	/// only the second, and on pages 1 and 2 both show.
	/// </summary>
	public GameObject[] aButtons;
	/// <summary>
	/// PageCheck addresses indices 0 to 5 by hand, so this needs at least six entries.
	/// </summary>
	public GameObject[] page2Buttons;
	/// <summary>
	/// PageCheck loops over indices 0 to 12, so this needs at least thirteen entries.
	/// </summary>
	public GameObject[] page3Buttons;
	/// <summary>
	/// Three markers: index 0 tracks quality, 1 tracks sound effects volume and 2 tracks music
	/// volume; PageCheck shows them only on page 2.
	/// </summary>
	public GameObject[] page3Arrows;
	public GameObject toggleTutArrow;
	/// <summary>
	/// Index 0 plays on a forward turn, 1 on a backward turn and 2 in Beep; each is played through
	/// this object's audio source.
	/// </summary>
	public AudioClip[] audioClips;
	/// <summary>
	/// Kept in the range 0 to 3 by the bounds checks in NextPage and PrevPage.
	/// </summary>
	public int currentPage = 0;
	public int isTutorialEnabled;
	public int cQuality;
	public float sfxVolume = 1.0f;
	public float musicVolume = 1.0f;
	/// <summary>
	/// With currentPage at 0, PageCheck takes a branch with no yield, so it finishes within
	/// StartCoroutine, before the settings are loaded.
	/// </summary>
	public virtual void  Start (){
		StartCoroutine(PageCheck());
		LoadPlayerSettings();
	}
	public virtual void  Beep (){
		audio.clip = audioClips[2];
		audio.Play();
	}
	/// <summary>
	/// A missing key gets a default: quality 2, both volumes 0.75 and tutorial on. Each Change or
	/// Set call saves its value again, so after the first run every key exists.
	/// </summary>
	public virtual void  LoadPlayerSettings (){
		if(PlayerPrefs.HasKey("Quality")) {
			ChangeQuality(PlayerPrefs.GetFloat("Quality"));
		}else {
			ChangeQuality(2);
		}
		if(PlayerPrefs.HasKey("sfxVolume")) {
			ChangeSFXVolume(PlayerPrefs.GetFloat("sfxVolume"));
		}else {
			ChangeSFXVolume(0.75f);
		}
		if(PlayerPrefs.HasKey("musicVolume")) {
			ChangeMUSICVolume(PlayerPrefs.GetFloat("musicVolume"));
		}else {
			ChangeMUSICVolume(0.75f);
		}
		if(PlayerPrefs.HasKey("tutEnabled")) {
			SetTutorialToggle(PlayerPrefs.GetInt("tutEnabled"));
		}else {
			SetTutorialToggle(1);
		}
	}
	/// <summary>
	/// The float is truncated to an int. The arrow shows only for a value of exactly 1 and only
	/// while page 1 is open, but any value is saved.
	/// </summary>
	public virtual void  SetTutorialToggle ( float tuty  ){
		isTutorialEnabled = (int)tuty;
		if(isTutorialEnabled == 1 && currentPage == 1) {
			toggleTutArrow.renderer.enabled = true;
		}else {
			toggleTutArrow.renderer.enabled = false;
		}
		PlayerPrefs.SetInt("tutEnabled",isTutorialEnabled);
		print ("Tut Settings Found");
		print (isTutorialEnabled);
	}
	/// <summary>
	/// Any nonzero value counts as on and flips to 0.
	/// </summary>
	public virtual void  ToggleTutorial (){
		if(isTutorialEnabled == 0) {
			isTutorialEnabled = 1;
			print ("Tutorial Enabled");
		}else {
			isTutorialEnabled = 0;
			print ("Tutorial Disabled");
		}
		if(isTutorialEnabled != 0 && currentPage == 1) {
			toggleTutArrow.renderer.enabled = true;
		}else {
			toggleTutArrow.renderer.enabled = false;
		}
		PlayerPrefs.SetInt("tutEnabled",isTutorialEnabled);
	}
	/// <summary>
	/// The page number goes up before the page is indexed, so going from 0 to 1 sends TurnForward
	/// to magPages[1]. On page 3 the call does nothing.
	/// </summary>
	public virtual void  NextPage (){
		if(currentPage < 3) {
			audio.clip = audioClips[0];
			audio.Play();
			currentPage += 1;
			magPages[currentPage].SendMessage("TurnForward");
			StartCoroutine(PageCheck());
		}
	}
	/// <summary>
	/// Only works when run as a coroutine. The page turned back is the one on view before the
	/// decrement: from page 2, magPages[2] gets TurnBack, currentPage becomes 1, and 0.5 s later
	/// PageCheck raises the page-1 controls.
	/// </summary>
	public virtual System.Collections.IEnumerator  PrevPage (){
		if(currentPage > 0) {
			audio.clip = audioClips[1];
			audio.Play();
			magPages[currentPage].SendMessage("TurnBack");
			currentPage -= 1;
			yield return new WaitForSeconds (0.5f);
			StartCoroutine(PageCheck());
		}
	}
	/// <summary>
	/// Each branch sets every control group, so the result depends only on currentPage and not on
	/// which page was shown before.
	/// </summary>
	public virtual System.Collections.IEnumerator  PageCheck (){
		if(currentPage == 0) {
			aButtons[0].renderer.enabled = true;
			aButtons[1].renderer.enabled = false;
			page2Buttons[0].SendMessage("mMoveDown");
			page2Buttons[1].SendMessage("mMoveDown");
			page2Buttons[2].SendMessage("mMoveDown");
			page2Buttons[3].SendMessage("mMoveDown");
			page2Buttons[4].SendMessage("mMoveDown");
			page2Buttons[5].SendMessage("mMoveDown");
			page3Arrows[0].renderer.enabled = false;
			page3Arrows[1].renderer.enabled = false;
			page3Arrows[2].renderer.enabled = false;
			toggleTutArrow.renderer.enabled = false;
			for (int i = 0; i < 13; i++) page3Buttons[i].SendMessage("mMoveDown");
		}
		else if(currentPage == 1) {
			// page2Buttons rise 0.3 s late, after the page turn has started, unless the page has
			// turned on by then.
			yield return new WaitForSeconds (0.3f);
			if(currentPage != 1) yield break;
			aButtons[0].renderer.enabled = true;
			aButtons[1].renderer.enabled = true;
			page2Buttons[0].SendMessage("mMoveUp");
			page2Buttons[1].SendMessage("mMoveUp");
			page2Buttons[2].SendMessage("mMoveUp");
			page2Buttons[3].SendMessage("mMoveUp");
			page2Buttons[4].SendMessage("mMoveUp");
			page2Buttons[5].SendMessage("mMoveUp");
			if(isTutorialEnabled != 0) {
				toggleTutArrow.renderer.enabled = true;
			}else {
				toggleTutArrow.renderer.enabled = false;
			}
			page3Arrows[0].renderer.enabled = false;
			page3Arrows[1].renderer.enabled = false;
			page3Arrows[2].renderer.enabled = false;
			for (int j = 0; j < 13; j++) page3Buttons[j].SendMessage("mMoveDown");
		}
		else if(currentPage == 2) {
			aButtons[0].renderer.enabled = true;
			aButtons[1].renderer.enabled = true;
			page2Buttons[0].SendMessage("mMoveDown");
			page2Buttons[1].SendMessage("mMoveDown");
			page2Buttons[2].SendMessage("mMoveDown");
			page2Buttons[3].SendMessage("mMoveDown");
			page2Buttons[4].SendMessage("mMoveDown");
			page2Buttons[5].SendMessage("mMoveDown");
			toggleTutArrow.renderer.enabled = false;
			page3Arrows[0].renderer.enabled = true;
			page3Arrows[1].renderer.enabled = true;
			page3Arrows[2].renderer.enabled = true;
			for (int k = 0; k < 13; k++) page3Buttons[k].SendMessage("mMoveUp");
		}
		else if(currentPage == 3) {
			aButtons[0].renderer.enabled = false;
			aButtons[1].renderer.enabled = true;
			page2Buttons[0].SendMessage("mMoveDown");
			page2Buttons[1].SendMessage("mMoveDown");
			page2Buttons[2].SendMessage("mMoveDown");
			page2Buttons[3].SendMessage("mMoveDown");
			page2Buttons[4].SendMessage("mMoveDown");
			page2Buttons[5].SendMessage("mMoveDown");
			toggleTutArrow.renderer.enabled = false;
			page3Arrows[0].renderer.enabled = false;
			page3Arrows[1].renderer.enabled = false;
			page3Arrows[2].renderer.enabled = false;
			for (int l = 0; l < 13; l++) page3Buttons[l].SendMessage("mMoveDown");
		}
	}
	/// <summary>
	/// Only 0, 1 and 2 are matched exactly; any other value leaves the quality level, the marker
	/// and the saved value unchanged, and the value is still printed.
	/// </summary>
	public virtual void  ChangeQuality ( float qual  ){
		if(qual == 0) {
			page3Arrows[0].SendMessage("MoveToPos",-0.4509217f);
			PlayerPrefs.SetFloat("Quality",0);
			QualitySettings.currentLevel = QualityLevel.Simple;
		}else if(qual == 1) {
			page3Arrows[0].SendMessage("MoveToPos",-0.567894f);
			PlayerPrefs.SetFloat("Quality",1);
			QualitySettings.currentLevel = QualityLevel.Good;
		}else if(qual == 2) {
			page3Arrows[0].SendMessage("MoveToPos",-0.6820405f);
			PlayerPrefs.SetFloat("Quality",2);
			QualitySettings.currentLevel = QualityLevel.Beautiful;
		}
		print ("Quality Set");
		print (qual);
	}
	/// <summary>
	/// The listener volume takes any value, but the marker moves and the value is saved only for
	/// the five steps 0, 0.25, 0.5, 0.75 and 1. For example, 0.6 changes loudness but is not saved.
	/// </summary>
	public virtual void  ChangeSFXVolume ( float sfxV  ){
		AudioListener.volume = sfxV;
		if(sfxV == 0) {
			page3Arrows[1].SendMessage("MoveToPos",-0.5644574f);
			PlayerPrefs.SetFloat("sfxVolume",0);
		}else if(sfxV == 0.25f) {
			page3Arrows[1].SendMessage("MoveToPos",-0.6055744f);
			PlayerPrefs.SetFloat("sfxVolume",0.25f);
		}else if(sfxV == 0.5f) {
			page3Arrows[1].SendMessage("MoveToPos",-0.641111f);
			PlayerPrefs.SetFloat("sfxVolume",0.5f);
		}else if(sfxV == 0.75f) {
			page3Arrows[1].SendMessage("MoveToPos",-0.669912f);
			PlayerPrefs.SetFloat("sfxVolume",0.75f);
		}else if(sfxV == 1) {
			page3Arrows[1].SendMessage("MoveToPos",-0.698083f);
			PlayerPrefs.SetFloat("sfxVolume",1);
		}
		print ("SFXV Set");
		print (sfxV);
	}
	/// <summary>
	/// Uses the same five steps and marker positions as the sound effects control; any other value
	/// neither moves page3Arrows[2] nor gets saved.
	/// </summary>
	public virtual void  ChangeMUSICVolume ( float musicV  ){
		if(musicV == 0) {
			page3Arrows[2].SendMessage("MoveToPos",-0.5644574f);
			PlayerPrefs.SetFloat("musicVolume",0);
		}else if(musicV == 0.25f) {
			page3Arrows[2].SendMessage("MoveToPos",-0.6055744f);
			PlayerPrefs.SetFloat("musicVolume",0.25f);
		}else if(musicV == 0.5f) {
			page3Arrows[2].SendMessage("MoveToPos",-0.641111f);
			PlayerPrefs.SetFloat("musicVolume",0.5f);
		}else if(musicV == 0.75f) {
			page3Arrows[2].SendMessage("MoveToPos",-0.669912f);
			PlayerPrefs.SetFloat("musicVolume",0.75f);
		}else if(musicV == 1) {
			page3Arrows[2].SendMessage("MoveToPos",-0.698083f);
			PlayerPrefs.SetFloat("musicVolume",1);
		}
		print ("Music Set");
		print (musicV);
	}
	public virtual void  Main (){}
}
