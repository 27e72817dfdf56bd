using UnityEngine;

public class backgroundLerp : MonoBehaviour {

	GameObject Listener;
	public GameObject backgroundMusic;

	// Use this for initialization
	void Start () 
	{
		Listener = GameObject.FindWithTag ("AudioListener");
		ListenerScript listener = Listener.GetComponent <ListenerScript> ();
		if (listener != null) 
		{
			// Hands this scene's music to the persistent listener at volume .7, the same level the
			// game scenes use.
			listener.switchToAudio (backgroundMusic, .7f);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
//we are using this to change the background music.
