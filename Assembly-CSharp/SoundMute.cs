/*
 * On start, mutes the AudioSource when "Sound_Option" is 2, then after 3 s plays FireSound at half
 * volume if the option is 1.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SoundMute : MonoBehaviour {

	public AudioClip FireSound;
	
	public IEnumerator Start (  ){
		int Saved_Sound_Option = PlayerPrefs.GetInt("Sound_Option");
		
		if( Saved_Sound_Option == 2 ){	GetComponent<AudioSource>().mute = true; }	
		yield return new WaitForSeconds(3);
		
		Sound_Play(FireSound);
	}
	public void Sound_Play (AudioClip pAudioClip ){
		AudioSource Tempaudio = GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("Sound_Option") == 1){
			Tempaudio.clip = pAudioClip;
			if (Tempaudio.clip) {
				Tempaudio.volume = 0.5f;
				Tempaudio.loop = false;
				Tempaudio.Play();
			}
		}
	}
}
