using UnityEngine;

public class floorScript : MonoBehaviour {

	public GameObject goli;
	public GameObject GameControllerStagesObject;
	GameControllerStages scriptForGameOver;
	// Use this for initialization
	void Start () 
	{
		scriptForGameOver = GameControllerStagesObject.GetComponent < GameControllerStages > ();
		//gathering the script information
	}
	
	//using ontriggerenter so that when the colliding object (here the goli) enters the object (floor) the method becomes true;
	void OnTriggerEnter (Collider collidingObject) 
	{
		if (goli == collidingObject.gameObject) 
		{
			//then the game controller is signaled that an event has occured. hence it calls the other method for the gameover function to be handeled.
			scriptForGameOver.otherMethodOfGameOver (collidingObject);
		}
	}
}

//very important to note that it is not the OnCollisionEnter method, but the OnTriggerEnter mail difference to be noted. 
//for the OnTriggerEnter to work the rigidbody needs to isTrigger flag enabled.
