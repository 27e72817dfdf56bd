/*
 * Puts EndPoint on a random marker at start, then every shiftingTime seconds moves it to the
 * marker farthest from goli.
 */
using UnityEngine;


public class endShiftingScript : MonoBehaviour {

	public GameObject[] endMarkers;
	public GameObject EndPoint;
	public GameObject goli;

	public float shiftingTime = 8;

	Vector3 positionToGo;

	float timer;



	// Use this for initialization
	void Start () {
		// The integer Random.Range excludes its upper bound, so the index is valid for any
		// non-empty array.
		int whichone = Random.Range(0,endMarkers.Length);
		EndPoint.transform.position = endMarkers[whichone].transform.position;
		timer = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Time.time - timer >= shiftingTime) {
			timer = Time.time;
			switchLocation ();
		}
	}

	void switchLocation ()
	{
		// counter stays -1 when every distance is zero or there are no markers, and EndPoint then
		// stays where it is.
		int counter = -1;
		int i = 0;
		float distance = 0;
		float finalDistance = 0;
		for (i = 0; i < endMarkers.Length; i++) 
		{
			distance = Vector3.Distance(goli.transform.position, endMarkers[i].transform.position);

			// The comparison is strict, so on a tie the first farthest marker wins.
			if (distance > finalDistance) 
			{
				finalDistance = distance;
				counter = i;
			}

		}

		if (counter != -1) 
		{
			EndPoint.transform.position = endMarkers[counter].transform.position;

		}
	}
}
