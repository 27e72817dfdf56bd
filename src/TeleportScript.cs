using UnityEngine;

/// <summary>
/// Shrinks the ball to nothing, moves it to teleportEnd, then grows it back to its original scale.
/// </summary>
public class TeleportScript : MonoBehaviour {

	//GameObject to be moved
	public GameObject goli;
	public GameObject teleportEnd;


	Vector3 initialSize;
	bool shrinking;
	bool expanding;

	Vector3 smallestSize;
	Vector3 biggestSize;

	Vector3 zero = new Vector3 (0, 0, 0);

	// Use this for initialization
	void Start () 
	{
		initialSize = goli.transform.localScale;
		// The 5% and 95% marks snap the endlessly approaching lerp to exact values, e.g. scale 1
		// snaps to 0 below 0.05.
		smallestSize = new Vector3 (initialSize.x * .05f, initialSize.y * .05f, initialSize.z * .05f);
		biggestSize = new Vector3 (initialSize.x * .95f, initialSize.y * .95f, initialSize.z * .95f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (shrinking)
		{
			goli.transform.localScale = Vector3.Lerp (goli.transform.localScale, zero, Time.deltaTime * 10);

			if (goli.transform.localScale.x < smallestSize.x)
			{
				goli.transform.localScale = zero;
			}

			// The ball moves only once its scale is exactly zero, so the jump happens while it is
			// invisible.
			if (goli.transform.localScale.x == zero.x )
			{
				goli.transform.position = teleportEnd.transform.position;
				shrinking = false;
				expanding = true;
			}
		}

		if (expanding)
		{
			goli.transform.localScale = Vector3.Lerp (goli.transform.localScale, initialSize, Time.deltaTime * 10);

			if (goli.transform.localScale.x > biggestSize.x)
			{
				goli.transform.localScale = initialSize;
				expanding = false;
			}
		}
	}

	void OnTriggerEnter (Collider collidingObject)
	{
		if (collidingObject.gameObject == goli)
		{
			shrinking = true;
		}
	}
}
//it should be able to teleport the location as soon as the goli enters the teleporter.
