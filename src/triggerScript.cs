/*
 * When goli enters this trigger, destroys bocker and turns on the slider sound, then moves slider
 * back along local z until it is 5 units behind its start, and turns the sound off.
 */
using UnityEngine;

public class triggerScript : MonoBehaviour {

	public GameObject slider;
	public GameObject bocker;
	public GameObject goli;
	public GameObject sliderSound;


	bool slide;

	Vector3 initialSliderPosition;
	Vector3 sliderPosition;

	// Use this for initialization
	void Start () {
		initialSliderPosition = slider.transform.localPosition;
		sliderPosition = initialSliderPosition;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (slide) 
		{
			if (slider.transform.localPosition.z <= initialSliderPosition.z - 5) {

				slide = false;
				sliderSound.SetActive (false);
			} else 
			{
				// The target is 7 units back but the slide stops at 5, so the eased motion reaches
				// the stop point in finite time.
				sliderPosition.z = Mathf.Lerp(sliderPosition.z, initialSliderPosition.z - 7 , Time.deltaTime * .5f);
				slider.transform.localPosition = sliderPosition;			
			}

		}

	}

	void OnTriggerEnter (Collider collidingObject)
	{
		if (collidingObject.gameObject == goli) 
		{
			Destroy(bocker);
			sliderSound.SetActive (true);


			slide = true;
		}

	}
}
