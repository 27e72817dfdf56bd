using UnityEngine;

public class textColorScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Sets the shared material colour, so every text using this material turns black.
        guiText.material.color = Color.black;
	
	}
	
	// Update is called once per frame
	void Update () {
	
    }
}
