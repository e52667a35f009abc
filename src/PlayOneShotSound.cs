using UnityEngine;

/// <summary>
/// Plays one of its clips once on the AudioSource of the same object.
/// </summary>
public class PlayOneShotSound : MonoBehaviour {
	public AudioClip[] clips;
	
	public void PlaySound(int idx)
	{
		audio.PlayOneShot(clips[idx]);
	}
}
