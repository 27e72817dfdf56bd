/*
 * After one second, switches both lights to maxIntensity and plays the explosion sound, then
 * flickers them every frame: this object's light jumps to a random intensity while light2 eases
 * toward it.
 */
using UnityEngine;

public class CrFlameLightScript : MonoBehaviour {

	public Light light2;

	public AudioSource explosionSound;

	public float maxIntensity = 1.5f;
	public float minIntensity = 0.05f;

	float timer;
	bool started;

	// Use this for initialization
	void Start () {
		light.intensity = 0;
		timer = Time.time;

		light2.intensity = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The started flag keeps this block from running again, so the sound plays only once.
		if (Time.time - timer >= 1 && !started) 
		{
			started = true;
			light.intensity = maxIntensity;
			light2.intensity = maxIntensity;

			explosionSound.Play ();
		}

		if (started) 
		{
			float randomIntensity = Random.Range (minIntensity, maxIntensity);
			light.intensity = randomIntensity;

			// light2 closes 10*deltaTime of the gap each frame, about a sixth at 60 fps, so it
			// flickers more smoothly than light.
			light2.intensity = Mathf.Lerp (light2.intensity , randomIntensity, Time.deltaTime * 10);
		}
	}
}
