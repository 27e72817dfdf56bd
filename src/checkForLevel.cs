/*
 * Marks and animates the map marker for the level that is next to play. Start reads this level's
 * status and the previous level's status through the dbAccess component on the same object,
 * opening and closing the database around the reads. Update then shrinks and regrows the marker's
 * width around a fixed centre, but only on the current marker.
 */
using UnityEngine;

public class checkForLevel : MonoBehaviour
{
    public int level = 0;
    private dbAccess db;
    private int stars;
    private int score;
    private bool isThisCurrent;
    private GameObject marker;
    private float markerOffsetX;
    private bool markerRotation= true;

    void Start()
    {
        // This marker is current when it has no score yet and the level before it has one.
        db = GetComponent<dbAccess>();
        db.OpenDB();
        int previousStars, previousScore;
        db.getLevelStatus(level, out stars, out score);
        db.getLevelStatus(level - 1, out previousStars, out previousScore);
        db.CloseDB();
        // Level 1 has no predecessor, so it counts as current based on its own score alone.
        isThisCurrent = score == 0 && (level == 1 || previousScore != 0);
        marker = gameObject;
        // This is the marker's horizontal centre. Each frame x is recomputed from it, so the width
        // change stays centred.
        markerOffsetX = marker.guiTexture.pixelInset.x + marker.guiTexture.pixelInset.width / 2;
    }

    void Update()
    {
        if (isThisCurrent)
        {
            if (markerRotation)
            {
                Rect inset = marker.guiTexture.pixelInset;
                // Lerp with factor deltaTime*5 closes only a fraction of the gap each frame, so
                // the width nears 0 without reaching it. The 5-pixel threshold reverses the
                // direction instead.
                inset.width = Mathf.Lerp(inset.width, 0f, Time.deltaTime * 5);
                inset.x = markerOffsetX - (inset.width / 2);
                if (inset.width < 5f )
                {
                    markerRotation = false;
                }
                marker.guiTexture.pixelInset = inset;
            }
            else
            {
                Rect inset = marker.guiTexture.pixelInset;
                inset.width = Mathf.Lerp(inset.width, 40f, Time.deltaTime * 5);
                inset.x = markerOffsetX - (inset.width / 2);
                // The width snaps to exactly 40 because a Lerp toward 40 would never arrive.
                if (inset.width > 39.8f )
                {
                    inset.width = 40f;
                    markerRotation = true;
                }
                marker.guiTexture.pixelInset = inset;
            }


        }

    }

}
