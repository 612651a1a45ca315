/*
 * Keeps the saved "Sound_Option" setting (1 on, 2 off, with 0 treated as on) in step with the
 * background music on this object's AudioSource. Btn_Option_Sound flips the setting, updates the
 * label and plays or pauses the looping Sound_BG through Sound_Start_Stop, while the toggle
 * variant pauses or resumes the source's current clip. At start, an "off" setting disables the
 * source and sets the attached Toggle on.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Sound_On_Off : MonoBehaviour {

	public AudioClip Sound_BG;
	
	public void Start (){
		int Sound_Option = PlayerPrefs.GetInt("Sound_Option");
		if( Sound_Option == 2) {
			//	Background Music hidden
			GetComponent<AudioSource>().enabled = false;
			
			Toggle toggle = GetComponent("Toggle") as Toggle;
			if(toggle){
				toggle.isOn = true;
				Btn_Option_Sound_toggle_start();
			}
		}

	}
	
	public void Btn_Option_Sound (){
		int Sound_Option = PlayerPrefs.GetInt("Sound_Option");	// 1 = on, 2 = off
		Text txt = GetComponent("Text") as Text;
				
		// 0, the value when nothing has been saved yet, is treated like on, so the first press
		// turns sound off.
		if ( Sound_Option == 0 || Sound_Option == 1 ){
			txt.text = "Sound Off";
			PlayerPrefs.SetInt("Sound_Option", 2);
			Sound_Start_Stop(2);
		}else{
			Sound_Start_Stop(1);
			txt.text = "Sound On";
			PlayerPrefs.SetInt("Sound_Option", 1);
		}
	}
	
	public void Btn_Option_Sound_toggle(){
		int Sound_Option = PlayerPrefs.GetInt("Sound_Option");	// 1 = on, 2 = off
		if ( Sound_Option == 0 || Sound_Option == 1 ){
			GetComponent<AudioSource>().Pause();
			
			PlayerPrefs.SetInt("Sound_Option", 2);
		}else{
			PlayerPrefs.SetInt("Sound_Option", 1);
			GetComponent<AudioSource>().Play();
		}
	}
	
	/// <summary>
	/// Flips the saved value like Btn_Option_Sound_toggle but leaves playback alone: 0 or 1 becomes
	/// 2, and 2 becomes 1.
	/// </summary>
	public void Btn_Option_Sound_toggle_start(){
		int Sound_Option = PlayerPrefs.GetInt("Sound_Option");	// 1 = on, 2 = off
		if ( Sound_Option == 0 || Sound_Option == 1 ){
			PlayerPrefs.SetInt("Sound_Option", 2);
		}else{
			PlayerPrefs.SetInt("Sound_Option", 1);
		}
	}
	
	public void Sound_Start_Stop ( int val  ){
		AudioSource Tempaudio = GetComponent<AudioSource>();
		Tempaudio.clip = Sound_BG;
		if (Tempaudio.clip) {
			Tempaudio.volume = 0.5f;
			Tempaudio.loop = true;
			// Only val 1 plays the music; any other value pauses it.
			if( val == 1 )	Tempaudio.Play();
			else	Tempaudio.Pause();
		}
	}

}
