using UnityEngine;

/// <summary>
/// Has no behaviour; it only provides a component of this name.
/// </summary>
public class backToMap : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
