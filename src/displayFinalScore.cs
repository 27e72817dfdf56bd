using UnityEngine;

public class displayFinalScore : MonoBehaviour {

	public float divider1 = 1;
	public float divider2 = 0.75f;
	public float divider3 = 0.5f;

	public GUITexture star1;
	public GUITexture star2;
	public GUITexture star3;

	public GUITexture nextevel;

	public float maxTime = 60;
	public int maxScore = 300000;

	public GameObject gamecontrollerobject;

	int stars;

	public int thisLevel = 1;

	GameControllerStages gameController;
	//acceravble game controller since the time is in the game controller.

	bool startCounting;
	int displayScore;
	int finalScore;

	float totalTimeTaken;

	// Use this for initialization
	void Start () {
		gameController = gamecontrollerobject.GetComponent <GameControllerStages> ();
		totalTimeTaken = gameController.getTime ();

		// Example: 40 seconds of 60 gives about 0.67. That is under 1 and 0.75 but not 0.5, so 2
		// stars and a score of about 100000.
		float percentageTimeTaken = totalTimeTaken / maxTime;
		//calulating the percenatge this is where we are using it as the scalar.

		if (percentageTimeTaken < divider1) {
			displayStar (star1);
			stars = 1;}
			if (percentageTimeTaken < divider2) {
				displayStar (star2);	
				stars = 2;}
			if (percentageTimeTaken < divider3) {
				displayStar (star3);	
				stars = 3;
		}

		// At or past maxTime the ratio reaches 1 or more, which gives zero or a negative score
		// before clamping.
		float finalscore = ((1-percentageTimeTaken) * maxScore);
		//calculate the final score based on the percentage time taken and the maximum possible score.

		if (finalscore < 0) 
		{
			finalscore = 0;
			//ensures that the final score never goes into the negatives.
		}

		finalScore = (int) finalscore;

		dbAccess sqlite = gameObject.GetComponent <dbAccess>();

		// Zero means a fall or running out of time. Nothing is saved and the next-level button is
		// hidden.
		if (finalScore != 0)
		{

			sqlite.OpenDB ();
			// OPERNING THE DOPRED FILE
			sqlite.updateLevelStatus (thisLevel,stars, finalScore);
			//updating the levelstatus with the level
			sqlite.CloseDB ();
			//closing the dbfile.
		
		} 
		else 
		{
			nextevel.gameObject.SetActive (false);
			//if the final story is 0 the game has been lost and noe reason to show the next level button. hence it is being removed.
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (startCounting) {
			displayScore = (int) Mathf.Lerp (displayScore, finalScore, Time.deltaTime * 3);
			
			// The lerp never lands exactly, so it snaps once within 95% of the final score.
			if (displayScore > finalScore * .95) {
				displayScore = finalScore;
			}
			guiText.text = displayScore.ToString ();

			}
		
	}

	void OnEnable ()
	{
		startCounting = true;

	}

	// Stars start hidden; showing one lets its GuiPopOutScript pop it out.
	void displayStar (GUITexture star)
	{
		star.gameObject.SetActive (true);
	}
}
