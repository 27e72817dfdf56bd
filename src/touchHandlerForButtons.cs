using UnityEngine;

/// <summary>
/// Presses a button down to 90% around its centre while touched, plays a tap once per press, and
/// eases it back on release.
/// </summary>
public class touchHandlerForButtons : MonoBehaviour {

	//creating the sound
	public AudioClip tap;

	Rect orignalRect;
	Rect newRect;
	Rect rect;

	bool touchActive;
	bool tapPlaying;
	
	AudioSource audioSource;
	
	// Use this for initialization
	public float shrinkSpeed = 100;

	void Start () 
	{
		// The AudioSource is added at runtime, so each button needs only the tap clip assigned.
		audioSource = gameObject.AddComponent <AudioSource> ();
	
		//setting up the audio to there properties
		audioSource.clip = tap;
		audioSource.loop = false;
		audioSource.playOnAwake = false;
		audioSource.volume = 1;

		touchActive = false;
		//catching the original position of the texture
		orignalRect = guiTexture.pixelInset;
		
		//only using the pixelinset. 
		guiTexture.pixelInset = orignalRect;
		
		//declaring the variables that are required for the new rect.
		//only dealing with the scaling right now. 
		newRect.height = orignalRect.height * 9 / 10;
		newRect.width = orignalRect.width * 9 / 10;
		
		//not dealing with the x and y of the scaling, this is a function that makes the texture get smaller and retain it position.
		newRect.x = orignalRect.x + (orignalRect.width - newRect.width) / 2;
		newRect.y = orignalRect.y + (orignalRect.height - newRect.height) / 2;
	}
	
	// Update is called once per frame
	void Update () 
	{
		checkTouch ();
	}
	
	void checkTouch ()
	{
		//cleared once a frame, so any touch on the texture keeps it pressed.
		touchActive = false;
		//taking array or a list of the various touches that have happened so far.
		foreach( Touch touch in Input.touches)
		{
			//to get rid of all the unwanted touches.
			//aloowing the touh to end.
			if( touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				//checking which touches have contacted the gui and the ones that havent have been thrown out.
				touchHappened(touch);
			}	
			//ending the contact meaning stopping the popping of the logo and getting it back to its normal position.
			else if( touch.phase == TouchPhase.Ended && touch.phase != TouchPhase.Canceled) 
			{
				touchActive = false;
			}
		}
		
		//makes the image to get back to its original size when the player doesnt touch the player anymore.
		if(!touchActive)
		{
			touchEnd();
		}
		
		//ditto the above only to feed it a bit more
		if (Input.touchCount < 1)
		{
			touchEnd ();
		}
	}
	
	//triggered when there is a contact with a gui element by a touch.
	void touchHappened (Touch touch)
	{
		//setting up the collider for the touch 
		//getting rid of all the touch values that are there on the screen barring the collider that is in here.
		if(guiTexture.HitTest (new Vector3(touch.position.x,touch.position.y,0)))
		{
			rect = guiTexture.pixelInset;
			//assigning the current position of the gui texture to the variabble

			//scaling the image by asssigning new height and width using the lerp. 
			//lerp is a very useful function that just assigns a specific measure between two vslaues. here  we are giving the rect randomlly asssigned and the second 
			//measure is assigned by oursevles and the equation will assign it one randon value in between and will give us a smooth change.
			rect.x = Mathf.Lerp (rect.x, newRect.x, Time.deltaTime * shrinkSpeed);
			rect.y = Mathf.Lerp (rect.y, newRect.y, Time.deltaTime * shrinkSpeed);
			rect.height = Mathf.Lerp (rect.height, newRect.height, Time.deltaTime * shrinkSpeed);
			rect.width = Mathf.Lerp (rect.width, newRect.width, Time.deltaTime * shrinkSpeed);
			guiTexture.pixelInset = rect;	
			//just asigning the values back to the texture
			touchActive = true;


			//playing the sound if the sound is switched  off.
			if(!tapPlaying)
			{
				audioSource.Play ();
				tapPlaying = true;
			}
		}
	}
	
	//triggered when the contact to the texture ends. 
	//reverse of the touch happen method all essentially.
	void touchEnd()
	{
		rect = guiTexture.pixelInset;
		rect.x = Mathf.Lerp(rect.x, orignalRect.x, Time.deltaTime * shrinkSpeed);
		rect.y = Mathf.Lerp(rect.y, orignalRect.y, Time.deltaTime * shrinkSpeed);
		rect.height = Mathf.Lerp(rect.height, orignalRect.height, Time.deltaTime * shrinkSpeed);
		rect.width = Mathf.Lerp(rect.width, orignalRect.width, Time.deltaTime * shrinkSpeed);
		guiTexture.pixelInset = rect;	
		

		//this will make the texture gget back to its ngot texture
		if (rect.width / orignalRect.width > .95)
		{
			guiTexture.pixelInset = orignalRect;
		}

		//making sure thye sounds its over when the touch ends.
		tapPlaying = false;
	}
}
