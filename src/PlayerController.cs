using UnityEngine;

/// <summary>
/// Tilts the board from the accelerometer until the run ends.
/// </summary>
public class PlayerController : MonoBehaviour {

	public float speed;

	public GameObject gameControllerObject; //this is the object that will be connectred with the GameControllerStages script
	GameControllerStages gameController;
	//creating this so that this script can access the variable gameover in the game controller script using the getgomponent method.

	Quaternion initialRotation;
	// Use this for initialization
	void Start () 
	{
		initialRotation = gameObject.transform.rotation;	
		// Tilt play involves no touches, so without this the screen would dim mid-level.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		gameController = gameControllerObject.GetComponent <GameControllerStages> ();
		//assigning the script to the gameControllerobject so that we can access it later on
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		// gameover is set both on reaching the goal and on falling, so tilt stops either way.
		if (!gameController.gameover) // just a check to stop the rotation once the goli has hit a wall.
		{
			Quaternion sourceRotation = rigidbody.transform.rotation;
			//taking the current rotation of the objhect

			Vector3 tilt = new Vector3 ();

			// Device y acceleration drives the z component, and x is negated for the x component.
			tilt.z = Input.acceleration.y;
			tilt.x = -1 * Input.acceleration.x;
			//using the accelerometer of the device

			Quaternion destinationRotation = new Quaternion (tilt.x, initialRotation.y, tilt.z, 0);
			//giving the marker position based on the reading of the accelerometer.
			
			gameObject.rigidbody.transform.rotation = Quaternion.Lerp (sourceRotation, destinationRotation, speed * Time.deltaTime);
			//using the lerp method from the landscape orientation thingy earlier.
		}
	}
}
