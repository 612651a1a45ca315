/*
 * Plays one-shot effects through this object's AudioSource only while "Sound_Option" is 1, either
 * picking one of two shield clips by name or playing a clip passed in directly.
 */
using UnityEngine;

[System.Serializable]
public class SoundEffect : MonoBehaviour {

	public AudioClip Sound_Shield_Open;
	public AudioClip Sound_Shield_Close;

	private AudioClip _playAudioClip;
	
	
	public void Sound_Play (string AudioClipName	){
		// Any name other than the close clip plays the open clip.
		if( AudioClipName == "Sound_Shield_Open" ) _playAudioClip = Sound_Shield_Open;
		else if( AudioClipName == "Sound_Shield_Close" ) _playAudioClip = Sound_Shield_Close;
		else _playAudioClip = Sound_Shield_Open;
		
		AudioSource Tempaudio = GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("Sound_Option") == 1){
			Tempaudio.clip = _playAudioClip;
			if (Tempaudio.clip) {
				Tempaudio.volume = 1.0f;
				Tempaudio.loop = false;
				Tempaudio.Play();
			}
		}
	}
	
	/// <summary>
	/// Passing null leaves the source with no clip, so nothing plays.
	/// </summary>
	public void Sound_Play_Clip (AudioClip _playAudioClip	){
		AudioSource Tempaudio = GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("Sound_Option") == 1){
			Tempaudio.clip = _playAudioClip;
			if (Tempaudio.clip) {
				Tempaudio.volume = 1.0f;
				Tempaudio.loop = false;
				Tempaudio.Play();
			}
		}
	}
}
