using UnityEngine;

public class exitHandleScriptStage1 : MonoBehaviour {

	public GameObject exitScreen;

	// Update is called once per frame

	//this one just deals with the touches on this texture, which toggle the exit screen on and off.
	void Update () 
	{
		foreach (Touch touch in Input.touches) 
		{
			// Acts on finger lift only, so one tap toggles once rather than every frame held.
			if (touch.phase == TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
				
				if (guiTexture.HitTest(new Vector3(touch.position.x,touch.position.y,0)))                                    
				{
					toggleScreen();
				}				
			}
		}
	}

	/// <summary>
	/// Each tap flips the exit screen, so a second tap closes it again.
	/// </summary>
	void toggleScreen ()
	{
		exitScreen.SetActive (!exitScreen.activeSelf);
	}
}
//note that we have used the touch.phase method to make sure that the touch has ended and is actually a touch.
//also note that the Hit method is a method that is created by the gui element. 
