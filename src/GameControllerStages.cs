using UnityEngine;

/// <summary>
/// Runs the level timer and ends the run, either when the ball reaches this trigger or when the
/// floor reports a fall.
/// </summary>
public class GameControllerStages : MonoBehaviour {

	public GameObject Goli;

	//these game objects are passed to the script through the editor that is there in unity. Bascially these are passed via the editor to the script.
	public GameObject backgroundMusic;
	public GameObject winningMusic;
	public ParticleSystem endingSparcles;
	public GUIText score;
	public GameObject FinalScoreObject;

	public bool gameover;
	GameObject Listener;
	ListenerScript listener;

	float time;
	float starttime;

	// Use this for initialization

	// getting the component of the audio listener which is audio source so that we can play sound throughout the game even if it spans over various objects.

	void Start () 
	{
		// FindWithTag returns null when nothing has the tag. With both checks the level still runs
		// without music.
		Listener = GameObject.FindWithTag ("AudioListener");
		if (Listener != null) 
		{
			listener = Listener.GetComponent <ListenerScript> ();
		}
		if (listener != null) 
		{
			listener.switchToAudio (backgroundMusic, .7f);
		}
		starttime = Time.time;
		// The score display stays hidden until the run ends, one way or the other.
		FinalScoreObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!gameover)
		{
			// time only advances while the run is live. After a finish it freezes at the finish
			// time, which is what getTime returns.
			time =  Time.time - starttime;
			float seconds = time % 60;
			float minutes = Mathf.Floor (time / 60);

			// For example, 75 seconds gives minutes 1 and seconds 15, shown as "01:15".
			score.text = "Time : " + string.Format ("{0:00}:{1:00}", minutes, seconds);
			//this is the text that is displayed on the gui for the time.
			//starting the timer as soon as the update method kicks in.
		}
	}

	public void otherMethodOfGameOver (Collider collidingObject)
	{
		particleSystem.Stop ();
		Destroy (collidingObject.gameObject);
		gameover = true;
		// displayFinalScore divides this by maxTime. With its default of 60 the ratio is above 1,
		// so the score clamps to 0 and a fall saves nothing.
		time = 100;
		FinalScoreObject.SetActive (true);
	}
	//if game over occurs due to falling on the floor then this particlar method is activated.

	void OnTriggerEnter (Collider collidingObject)
	{
		if (collidingObject.gameObject == Goli) {
			//stopping the particle system of the starfield that is stars following the goli during the level
			particleSystem.Stop ();
			Destroy (collidingObject.gameObject);
			//destroying the goli and also the particle system that exists as a child of the goli. Using the goli in this formula as the ultimate destroyer of all things in the world.
			//this should self destruct when the goli is destroyed

			endingSparcles.Play ();
			//playing the particle system of stars at the end that is the game completion particle effect/
			winningMusic.audio.Play ();
			//playing the winning music. putting this here to avoid the use of another script

			gameover = true;
			FinalScoreObject.SetActive (true);
			//also displaying the final timings as calculated by he script.
		}
	} 

	public float getTime ()
	{
		return time;
	}

	//this one is obvious, used when the player needs to know the time taken. 
}
