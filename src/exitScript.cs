/*
 * Quits the application when a touch ends over this object's GUI texture, checking every touch
 * each frame.
 */
using UnityEngine;

public class exitScript : MonoBehaviour {
    void Update() {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
            {
                if (guiTexture.HitTest(new Vector3(touch.position.x, touch.position.y, 0)))
                {
                    Application.Quit();
                }
            }
        }
	}
}
