using UnityEngine;

/// <summary>
/// Put on any scene object. Quitting deletes only the gameState key and leaves other PlayerPrefs
/// keys.
/// </summary>
public class ApplicationQuit : MonoBehaviour {

	void OnApplicationQuit() {
	//using this method to make sure when ever the application is quit the
	// progress of the game is lost.
		PlayerPrefs.DeleteKey ("gameState");
	}
}
