using UnityEngine;

public class CameraMotionScript : MonoBehaviour {

	public Vector3 position = new Vector3();
	public Vector3 rotation = new Vector3();
	public float positionSpeed = .3f;
	public float rotationSpeed = 2;

	bool start;
	// Use this for initialization
	void Start () 
	{
		start = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (start) 
		{
			// Each frame closes positionSpeed*deltaTime of the distance. Rotation does the same from
			// the transform's rotation to the set angles.
			gameObject.transform.position = Vector3.Lerp (gameObject.transform.position , position, Time.deltaTime * positionSpeed);
			gameObject.transform.rotation = Quaternion.Lerp (gameObject.transform.rotation, Quaternion.Euler (rotation), Time.deltaTime * rotationSpeed);

		}
	}
}
