/*
 * Converts a marker's viewport position into a pixel offset on the given map texture. It then
 * moves the marker to the screen centre, so only the inset places it.
 */
using UnityEngine;

public class mapMarkerPosition : MonoBehaviour {
    private GUITexture map;
	// Use this for initialization
	void Awake () {
	
	}
	
	public void position (GUITexture ThisMap) {
        map = ThisMap;
        //Objects local Pos Here
        Rect pos = guiTexture.pixelInset;
        float x = transform.position.x;
        float y = transform.position.y;
        // Positions become offsets from the centre; a marker at x 0.75 on a 1000-pixel-wide map
        // moves 250 pixels right.
        x -= 0.5f;
        y -= 0.5f;
        x *= map.pixelInset.width;
        y *= map.pixelInset.height;

        //Total Pos Here
        pos.x += x;
        pos.y += y;
        guiTexture.pixelInset = pos;
        transform.position = new Vector3(0.5f, 0.5f, 4);
    }
}
