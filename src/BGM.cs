using UnityEngine;

/// <summary>
/// Plays the second source right after the first ends; the delay is the first clip's length in
/// samples, for example 44100 samples at 44.1 kHz is one second.
/// </summary>
public class BGM : MonoBehaviour {

    void Start () {
        AudioSource[] audios = GetComponents<AudioSource>();
        audios[0].Play();
        audios[1].Play((ulong)audios[0].clip.samples);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
