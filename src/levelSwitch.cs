using UnityEngine;

public class levelSwitch : MonoBehaviour {
	public int level;
	// Use this for initialization
	// Update is called once per frame

	//this one just deals with the collisions with the textures that are there on the level switch menu which are nothing but textures that have a trigger
	// that when touched/collided with the user they are transported to the next level (yup thats it)
	void Update () 
	{
		foreach (Touch touch in Input.touches) 
		{
			// Loads on finger lift over the texture, so a touch that moves onto the button before
			// lifting still counts.
			if (touch.phase == TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {

				// HitTest takes screen pixels, the same space as touch.position.
				if (guiTexture.HitTest(new Vector3(touch.position.x,touch.position.y,0)))                                    
				{
					// level is a build index.
					Application.LoadLevel (level);
				}				
			}
		}
	}
}
//note that we have used the touch.phase method to make sure that the touch has ended and is actually a touch.
//also note that the Hit method is a method that is created by the gui element. 
