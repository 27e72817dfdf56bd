/*
 * Shows the Scenes objects one at a time, swapping them every switchingTime seconds behind a fade
 * to black, and loads level once the seventh scene has faded out.
 */
using UnityEngine;

public class CreditSceneSwitchScript : MonoBehaviour {
	public GameObject[] Scenes;
	public GUITexture black;
	public int level;

	public float switchingTime = 5;
	public float fadingSpeed = 20;
	float timer;

	int counter;

	bool blackFadingIn;

	Color blackColor;

	// Use this for initialization
	void Start () 
	{
		timer = Time.time;
		blackColor = black.color;

		// counter starts at 0, so only the first scene is shown until the first fade.
		Scenes[counter].SetActive (true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Time.time - timer >= switchingTime) 
		{
			timer = Time.time;
			blackFadingIn = true;
		}
		
		if (blackFadingIn) 
		{
			blackColor.a = Mathf.Lerp (blackColor.a, 1, Time.deltaTime * fadingSpeed);
			// Lerp only approaches 1, so alpha is snapped once it passes 0.95, and the scene swap
			// happens at full black.
			if (blackColor.a >= .95f) {
				blackColor.a = 1;
				blackFadingIn = false;

				Scenes[counter].SetActive (false);

				// Index 6 is the last scene shown, so Scenes needs at least seven entries.
				if (counter >= 6) {
					Application.LoadLevel (level);
				} else {
					counter ++;
					
					Scenes [counter].SetActive (true);
				}
			}
			black.color = blackColor;
		}

		// This branch brings the black texture back to clear.
		if (!blackFadingIn) 
		{
			blackColor.a = Mathf.Lerp (blackColor.a, 0, Time.deltaTime * fadingSpeed);
			if (blackColor.a <= .05f) {
				blackColor.a = 0;
			}
			black.color = blackColor;
		}
	}
}
