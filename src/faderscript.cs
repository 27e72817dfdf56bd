/*
 * Plays a splash sequence on first launch and skips it on later launches, using a PlayerPrefs key
 * gameState that is set to 1 when the splash starts. Update runs two independent fades: fadingOut
 * makes this object's own texture ease to clear or to black, and presentsTextState eases the
 * presents text in. The starter coroutine drives both. It clears the cover, shows the text after
 * presentInTime, fades to black at splashDuration, then destroys the splash elements and fades
 * back to clear.
 */
using UnityEngine;
using System.Collections;

public class faderscript : MonoBehaviour
{
    public GUITexture jalrodorLogo;
    public GUITexture FFLogo;
    public GUITexture backgroundGrad;
    public GUIText presentsText;
    private bool presentsTextState;
    public float splashDuration = 4f;
    public float presentInTime = 2f;
    public float fadeSpeed = 0.5f;
    public float presentFadeSpeed = 2f;
    public float splashSwitchDuration = 2f;
    public bool newGame = true;
    /// <summary>
    /// 1 fades to clear, 2 fades to black, 3 is idle.
    /// </summary>
    private int fadingOut = 3;
    public float backgroundsoundfadein = 5f;
    public float backgroundsoundfadeout = 0.5f;

    // Use this for initialization
    void Start()
    {


        // GetInt returns 0 for a missing key, so a fresh install takes the splash path.
        if (PlayerPrefs.GetInt("gameState") == 1)
        {
            newGame = false;
        }
        else
        {
            newGame = true;
        }
        if (!newGame)
        {
            notNew();
        }
        else
        {
            // The text starts invisible so the coroutine can fade it in later.
            Color tC = presentsText.material.color;
            tC.a = 0f;
            presentsText.material.color = tC;

            StartCoroutine("starter");
            PlayerPrefs.SetInt("gameState", 1);
            newGame = false;
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (fadingOut == 1)
        {
            // Easing by a fraction per frame never reaches the target, so the thresholds below
            // snap the colour and end the fade.
            guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, Time.deltaTime * fadeSpeed);
            if (guiTexture.color.a < 0.05)
            {
                guiTexture.color = Color.clear;
                fadingOut = 3;

            }
        }
        if (fadingOut == 2)
        {
            guiTexture.color = Color.Lerp(guiTexture.color, Color.black, Time.deltaTime * fadeSpeed);
            if (guiTexture.color.a > 0.95)
            {
                guiTexture.color = Color.black;
                fadingOut = 3;

            }
        }
        if (presentsTextState)
        {
            presentsText.material.color = Color.Lerp(presentsText.material.color, Color.white, Time.deltaTime * presentFadeSpeed);
            if (presentsText.material.color.a > 0.95)
            {
                presentsText.material.color = Color.white;
                presentsTextState = false;

            }
        }
    }
    IEnumerator starter()
    {
        fadingOut = 1;
        yield return new WaitForSeconds(presentInTime);
        presentsTextState = true;
        // This waits out the rest of splashDuration; with the defaults of 4 and 2, that is 2 more
        // seconds.
        yield return new WaitForSeconds(splashDuration - presentInTime);
        fadingOut = 2;

        yield return new WaitForSeconds(splashSwitchDuration);
        Destroy(backgroundGrad);
        Destroy(presentsText);
        Destroy(jalrodorLogo);
        Destroy(FFLogo);
        fadingOut = 1;


    }

    /// <summary>
    /// Reaches the same end state as the coroutine's last step, but skips the timed fades.
    /// </summary>
    void notNew()
    {
        Destroy(backgroundGrad);
        Destroy(presentsText);
        Destroy(jalrodorLogo);
        Destroy(FFLogo);
        fadingOut = 1;
    }
}
