/*
 * Each frame eases the shared Intensity toward a fresh random value between MinIntensity and
 * MaxIntensity and gives that same value to every light in Lights.
 */
using UnityEngine;

public class CrFlickeringLightScript : MonoBehaviour {

	public Light[] Lights;
	public float MaxIntensity = 1.5f;
	public float MinIntensity = 0.75f;
	public float Intensity = 1.5f;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		float randomf;
		randomf = Random.Range (MinIntensity, MaxIntensity);

		Intensity = Mathf.Lerp (Intensity, randomf, Time.deltaTime * 10);

		int i = 0;
		for (i = 0; i < Lights.Length; i++) 
		{
			Lights[i].intensity = Intensity;
		}

	}
}
