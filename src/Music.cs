/*
 * Keeps background music going by picking a random clip whenever the audio source is idle and
 * music is enabled.
 */
using UnityEngine;
using System;

public class Music : MonoBehaviour {
	
	public AudioClip[] Music_;
	public AudioClip LastMusic;
	public AudioClip Playnow;

	
	void Start () {
		
	}
	
	void FixedUpdate () {
		if(Game_Statistic.Music)
		{    
			if(!audio.isPlaying)
			{
				if(LastMusic != null)
					LastMusic = Playnow;
				// Music_ must hold at least one clip. With two or more, the loop redraws until the
				// clip differs from the last one played.
				Playnow = Music_[UnityEngine.Random.Range(0,Music_.Length)];
				while(Playnow == LastMusic && Music_.Length > 1)
					Playnow = Music_[UnityEngine.Random.Range(0,Music_.Length)];
				audio.clip = Playnow;
				audio.Play();
				LastMusic = Playnow;
			}
		}
	}
}
