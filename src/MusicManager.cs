using UnityEngine;

public class MusicManager : MonoBehaviour {

	public static MusicManager instance;
	public AudioClip popup;
	public AudioClip clickButton;

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// Plays the clip once on this object's AudioSource.
	/// </summary>
	public void PlayMusic (AudioClip clip)
	{
		GetComponent<AudioSource> ().PlayOneShot (clip);
	}
}
