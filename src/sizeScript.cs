/*
 * Scales this map texture to the full screen height at a 1048:700 aspect ratio, centred on its
 * anchor. It then positions each listed marker against the new size, which is why the resize comes
 * first.
 */
using UnityEngine;

public class sizeScript : MonoBehaviour {
    public GameObject[] mapMarkers;

	void Awake () {
        guiTexture.pixelInset = new Rect(0, 0, 1048, 700);
        float targetHeight = Screen.height;
        // A 700-pixel-high screen gives a width of 1048, and a 1400-pixel-high screen gives 2096.
        float targetWidth = (targetHeight * guiTexture.pixelInset.width) / guiTexture.pixelInset.height;
        guiTexture.pixelInset = new Rect(-targetWidth / 2, -targetHeight / 2, targetWidth, targetHeight);
        foreach (var Obj in mapMarkers) 
        {
            mapMarkerPosition mp = Obj.GetComponent<mapMarkerPosition>();
            mp.position(this.guiTexture);
        }
    }
}
