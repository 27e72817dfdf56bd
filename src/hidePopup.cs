using UnityEngine;

public class hidePopup : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		// Start runs only once, so showing the popup later sticks.
		this.gameObject.SetActive(false);
	}
}
