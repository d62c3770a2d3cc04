/*
 * Plays a chosen clip once, at the given volume, through this object's AudioSource.
 */
using UnityEngine;

public class TitleScript : MonoBehaviour {
	public AudioClip[] AudioClipSound;

	public void PlaySound(int a,float vol){
		GetComponent<AudioSource>().PlayOneShot(AudioClipSound[a],vol);
	}
}
