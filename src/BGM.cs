using UnityEngine;

/// <summary>
/// Plays the second source right after the first ends; the delay counts samples at 44.1 kHz, so the
/// first clip's samples are scaled from its own rate, for example 48000 samples at 48 kHz is 44100.
/// </summary>
public class BGM : MonoBehaviour {

    void Start () {
        AudioSource[] audios = GetComponents<AudioSource>();
        audios[0].Play();
        audios[1].Play((ulong)audios[0].clip.samples * 44100 / (ulong)audios[0].clip.frequency);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
