/*
 * Singleton audio player that plays only clips found under a Resources folder named Sounds, looked
 * up by clip name. One-shot sounds share one source, and unkeyed loops use a shared loop source.
 * Each non-empty postfix instead gets its own looping child object, stored under that postfix
 * until StopLoopSound with the same postfix destroys it. A loop requested with a delay is counted
 * down in Update and then started on the shared source. Mute state is remembered, so loop objects
 * created later start muted.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[RequireComponent (typeof (AudioSource))] 
public class SoundPlayer : MonoBehaviour {
	public static SoundPlayer Instance;
	
	/// <summary>
	/// Keyed by clip name; a clip passed in serves only as a name to look up, and the stored clip
	/// is what plays.
	/// </summary>
	Dictionary<string, AudioClip> sounds = new Dictionary<string,AudioClip>();
	SortedList<string, GameObject> loopObjectsList = new SortedList<string, GameObject>();
	
	public AudioSource oneShotSoundsSource;
	public AudioSource loopSoundSource;
	public AudioSource []sources;
	bool isSoundMuted;
	
	float delayedLoopPlay = 0;
	float delayedPlay = 0;
	AudioClip delayedLoopClip = null;
	AudioClip delayedClip = null;
	bool canStop = false;
	
	void Awake () {
		Instance = this;
		GetAllSounds ();
	}
	void Start () {
		
	}
	void Update () {
		if (delayedLoopPlay > 0 && canStop) {
			delayedLoopPlay -= Time.deltaTime;
			if (delayedLoopPlay <= 0) {
				delayedLoopPlay = 0;
				// The delayed clip starts with no postfix, so it plays on the shared loop source,
				// and nothing changes if that source is already playing.
				PlayLoopSound (delayedLoopClip);
			}
		}
	}
	
	void GetAllSounds () {
		UnityEngine.Object[] clips = Resources.LoadAll ("Sounds");
		if (clips.Length > 0) {
			foreach (UnityEngine.Object clip in clips) {
				AudioClip audioClip = clip as AudioClip;
				// Non-clip assets are skipped; Dictionary.Add throws if two clips share a name.
				if (audioClip)
					sounds.Add (audioClip.name, audioClip);	
			}
		} else {
			Debug.LogWarning ("Can't find sounds in dir _assets/Resources/Sounds_!");	
		}
	}
	public void PlaySound (AudioClip clip) {
		if (clip) {
			if (sounds.ContainsKey (clip.name)) {
				// A new one-shot is dropped while the previous one is still playing.
				if (!oneShotSoundsSource.isPlaying) {
					oneShotSoundsSource.PlayOneShot (sounds [clip.name]);
				}
			} else {
				Debug.LogWarning ("Can't find audioclip with name : " + clip.name);	
			}
		} else {
			Debug.LogWarning ("Audioclip not attached to script");	
		}
	}
	public void PlayLoopSound (AudioClip clip, float delay = 0, string postfix = "") {
		if (clip) {
			if (sounds.ContainsKey (clip.name)) {
				if (delay == 0) {
					if (postfix == string.Empty) {
						if (loopSoundSource.isPlaying == false) {
							loopSoundSource.clip = sounds [clip.name];
							loopSoundSource.loop = true; 
							loopSoundSource.Play ();
						}
					} else {
						CreateLoopObject (clip, postfix);	
					}
				} else {
					// A nonzero delay only records the clip; the postfix is dropped, and a later
					// delayed request replaces an earlier one.
					delayedLoopPlay = delay;
					delayedLoopClip = clip;
					canStop = true;
				}
			} else {
				Debug.LogWarning ("Can't find audioclip with name : " + clip.name);	
			}
		} else {
			Debug.LogWarning ("Audioclip not attached to script");	
		}
	}
	void CreateLoopObject (AudioClip clip, string postfix) {
		GameObject soundObject = new GameObject ();
		soundObject.transform.parent = transform;
		soundObject.AddComponent<AudioSource> ();
		soundObject.name = "LoopSoundObject_" + postfix;
		soundObject.audio.clip = sounds [clip.name];
		soundObject.audio.loop = true;
		soundObject.audio.mute = isSoundMuted;
		soundObject.audio.Play ();
		
		// SortedList.Add throws on a duplicate postfix, so a postfix must be stopped before it is
		// started again.
		loopObjectsList.Add (postfix, soundObject);
	}
	public void StopLoopSound (string postfix = "") {
		if (postfix == string.Empty) {
			loopSoundSource.Stop ();
			loopSoundSource.loop = false;
			loopSoundSource.clip = null;
			// Stopping the shared loop also cancels any pending delayed loop.
			StopDelayedSound ();
		} else {
			if (loopObjectsList.ContainsKey (postfix)) {
				Destroy (loopObjectsList [postfix].gameObject);
				loopObjectsList.Remove (postfix);
			}
		}
	}
	void StopDelayedSound () {
		if (canStop) {
			canStop = false;
			delayedLoopPlay = 0;
			delayedLoopClip = null;
		}
	}
	public void MuteSounds (bool flag) {
		isSoundMuted = flag;
		foreach (var source in sources) {
			source.mute = flag;
		}
		// Loop objects created by postfix are updated here as well.
		foreach (var item in loopObjectsList.Values) {
			item.audio.mute = flag;
		}
	}
	
	/// <summary>
	/// Pitch applies only to the shared loop source, while the volume setter below also reaches
	/// every postfix loop object.
	/// </summary>
	public void SetLoopPitch (float value) {
		loopSoundSource.pitch = value;
	}
	public void SetLoopVolume (float value) {
		loopSoundSource.volume = value;
		if (loopObjectsList.Count > 0) {
			foreach (var item in loopObjectsList.Values) {
				item.audio.volume = value;	
			}
		}
	}
}
