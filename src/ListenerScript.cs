using UnityEngine;

/// <summary>
/// One persistent music manager. It keeps the current source fading in and the previous one fading
/// out.
/// </summary>
public class ListenerScript : MonoBehaviour {

	// Use this for initialization
	public static ListenerScript listener;
	AudioSource oldAudio;
	AudioSource newAudio;

	float audioVolume = .5f;
	float fadeInTime = 20;
	float fadeOutTime = 20;
	
	void Awake()
	{
		// The first instance survives scene loads. Copies placed in later scenes destroy
		// themselves, so the static field always holds the first.
		if (listener == null) 
		{
			DontDestroyOnLoad (gameObject);
			listener = this;
		} 
		else if (listener != this)
		{
			Destroy (gameObject);
		}
	}
	// Update is called once per frame
	void Update () 
	{
		if (oldAudio != null) {
						// At 60 frames per second 20*deltaTime is about 0.33, so roughly a third
						// of the remaining volume goes each frame.
						oldAudio.volume = Mathf.Lerp (oldAudio.volume, 0, fadeOutTime * Time.deltaTime);
				}

		if (newAudio != null) {
			newAudio.volume = Mathf.Lerp (newAudio.volume, audioVolume, fadeInTime * Time.deltaTime);
				}
	}

	public void switchToAudio (GameObject source, float volume = .5f)
	{
		if (newAudio != null) {
						// The same clip is already playing, so the incoming duplicate is dropped
						// and the music carries on across the scene change.
						if (newAudio.clip == source.GetComponent<AudioSource> ().clip) {
							Destroy (source);
						} else {
								if (oldAudio != null) {
									// Only two sources are kept. A third switch discards the one
									// still fading out.
									Destroy (oldAudio.gameObject);
									//this one destroys the music so theres a faster switch in the music other wise old music plays along the newer music.
								}
									
								oldAudio = newAudio;
								
								newAudio = source.GetComponent<AudioSource> ();
								newAudio.volume = 0;

								// The new source must outlive the scene that supplied it.
								// DontDestroyOnLoad applies only to root objects.
								DontDestroyOnLoad (source);
								audioVolume = volume;
						}

				} else {
					//basically putting in the music for th efirst time. dont need to lerp much this time around since it starts similar for everyone.
					if (oldAudio != null) {
						Destroy (oldAudio.gameObject);
					}
					
					newAudio = source.GetComponent<AudioSource> ();
					newAudio.volume = 0;
					
					DontDestroyOnLoad (source);
					audioVolume = volume;
				}
	}
	
}
//using the audio listem and the audio source to change the background music from time to time. 
//these scripts help us get the background music that we need throughout the game. 
//please note that this isnt sound it is music. we plug the background music of the previous scene to the new scene and make sure the level
//of the volume is consistent throughout the game and also when we switch scenes.
