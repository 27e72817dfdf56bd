/*
 * Bobs the object up and down around its starting height, adding speedMultiplier to a sine phase
 * each physics step, with an amplitude of range.
 */
using UnityEngine;

public class HoverScript : MonoBehaviour {
	
	private float Step;
	private float positionX;
	private float positionY;
	private float positionZ;
	
	public float speedMultiplier = 0.01f;
	public float range = 0.005f;
	
	void Awake (){
		// x and z are captured once here, so they stay fixed from then on.
		positionY = transform.position.y;
		positionX = transform.position.x;
		positionZ = transform.position.z;
	}
	
	void FixedUpdate() {
		Step = Step + speedMultiplier;
		if (Step > 999999) { // Avoid too big float value
			Step = 1;
		}
		transform.position = new Vector3(positionX , Mathf.Sin(Step) * range + positionY, positionZ);
	}

}
