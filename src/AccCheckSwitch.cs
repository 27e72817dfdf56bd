/*
 * Shows a tilt-calibration overlay whose two marker textures slide with the device's
 * accelerometer, and loads another scene once the device is held near level while the overlay is
 * shown. Start takes the text object tagged "text", records the markers' resting positions and
 * hides the overlay. Update moves the markers each frame and checks touches on this object's own
 * texture; a touch flips the shouldSwitch flag and calls toggleView to show or hide everything.
 */
using UnityEngine;

public class AccCheckSwitch : MonoBehaviour
{
    public GUITexture background;
    public GUITexture caliberator;
    public GUITexture caliberator_x;
    public GUITexture caliberator_y;
    private GUIText gui;
    public int level = 2;
    private float initialX;
    private float initialY;
    private GameObject backToMap;
    public bool unlocked = false;
    private bool shouldSwitch;

    // Use this for initialization
    void Start()
    {
        GameObject textF = GameObject.FindGameObjectWithTag("text");
        gui = textF.guiText;
        gui.material.color = Color.white;
        gui.text = "Tilt Your Phone To Get The Markers to the Center";

        // These are resting offsets. Update adds the tilt to them rather than to the current
        // inset, so the markers never drift.
        initialX = caliberator_x.pixelInset.x;
        initialY = caliberator_y.pixelInset.y;
        toggleView();
    }

    // Update is called once per frame
    void Update()
    {
        Rect plusX = caliberator_x.pixelInset;
        Rect plusY = caliberator_y.pixelInset;
        float x = Input.acceleration.x;
        float y = Input.acceleration.y;
        // Each unit of acceleration moves a marker 200 pixels, so a tilt of 0.1 shifts it 20
        // pixels from rest.
        plusX.x = initialX + x * 200;
        plusY.y = initialY + y * 200;
        caliberator_x.pixelInset = plusX;
        caliberator_y.pixelInset = plusY;
        // The scene at index level loads only while the overlay is shown and both axes lie
        // strictly inside ±0.2.
        if (x < 0.2f && x > -0.2f && y < 0.2f && y > -0.2f && shouldSwitch)
        {
            Application.LoadLevel(level);
        }
        foreach (Touch touch in Input.touches)
        {
            // Touches count only while unlocked is set, and nothing in this class sets it.
            if (touch.phase == TouchPhase.Ended && touch.phase != TouchPhase.Canceled  && unlocked)
            {
                if (guiTexture.HitTest(new Vector3(touch.position.x, touch.position.y, 0)))
                {
                    shouldSwitch = !shouldSwitch;
                    toggleView();

                }
            }
        }
    }
    /// <summary>
    /// Sets the alpha of the four textures and the text to 1 when shouldSwitch is on and to 0
    /// otherwise, keeping their RGB. Colors are structs, so each one is copied, changed and
    /// assigned back.
    /// </summary>
    void toggleView()
    {
        Color backgroundC = background.color;
        Color caliberatorC = caliberator.color;
        Color xParC = caliberator_x.color;
        Color yParC = caliberator_y.color;
        Color guiC = gui.material.color;
        float alpha = 0f;
        if (shouldSwitch)
            alpha = 1f;
        else
            alpha = 0f;
        backgroundC.a = alpha;
        caliberatorC.a = alpha;
        xParC.a = alpha;
        yParC.a = alpha;
        guiC.a = alpha;
        background.color = backgroundC;
        caliberator.color = caliberatorC;
        caliberator_x.color = xParC;
        caliberator_y.color = yParC;
        gui.material.color = guiC;
    }

}
