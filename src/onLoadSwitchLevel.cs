using UnityEngine;

public class onLoadSwitchLevel : MonoBehaviour {

	public int level;
	// Use this for initialization
	void Start () {
		// Loads the given build index as soon as this scene starts, so the scene only passes
		// through.
		Application.LoadLevel (level);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
