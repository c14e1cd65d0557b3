/*
 * Plays one-shot sound effects and keeps a single persistent music object across scene loads.
 * Clips load from Resources under "SoundFX/" on first use and are cached in a static dictionary.
 * Each play spawns a temporary GameObject with its own AudioSource, which is destroyed after the
 * clip's length. QueueEffect stores a name and volume in two parallel queues that Update drains,
 * so callers can request sounds without playing them at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AudioHandler : MonoBehaviour {
	static Dictionary<string, AudioClip> effect_clips = new Dictionary<string, AudioClip>();
	static Queue<string> soundQueue = new Queue<string>();
	static Queue<float> volumeQueue = new Queue<float>();
	// Use this for initialization
	void Start () {
		AudioHandler[] objs = GameObject.FindObjectsOfType<AudioHandler>();
		// Two instances means this one is the copy from a reloaded scene, so it removes itself and
		// the first keeps playing.
		if(objs.Length == 2) {
		    Destroy(this.gameObject);
			Debug.Log("Audiohandler already exists. Self destruct...");
		} else {
			DontDestroyOnLoad(this.gameObject);
			GetComponent<AudioSource>().Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
	    // Both queues are always enqueued and dequeued together, which keeps each name paired with
	    // its volume.
	    while(soundQueue.Count > 0){
	        string name = soundQueue.Dequeue();
	        float volume = volumeQueue.Dequeue();
	        PlayEffect(name, volume);
	    }
	}
	
	public static void PlayEffect(string name, float volume = 1f) {
		if(!effect_clips.ContainsKey(name)) {
			effect_clips[name] = Resources.Load("SoundFX/" + name) as AudioClip;
			Debug.Log("loaded audio clip:" + effect_clips[name]);
		}
		GameObject obj = new GameObject("Audio: " + name);
		DontDestroyOnLoad(obj);
		
		obj.AddComponent<AudioSource>();
		AudioSource sfx = obj.GetComponent<AudioSource>();
		sfx.volume = volume;
		sfx.clip = effect_clips[name];
		sfx.Play();

        GameObject.Destroy(obj, effect_clips[name].length);
	}
	
	public static void QueueEffect(string name, float volume = 1f) {
	    soundQueue.Enqueue(name);
	    volumeQueue.Enqueue(volume);
	}
	
}
