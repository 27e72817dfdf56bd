/*
 * Builds level 1 through the example's Level1 and checks what the run leaves behind: the timer
 * text, the board tilt, end-of-run effects, the final score, the stars and the row saved for the
 * level. Saved creates a fresh dbAccess, opens it, reads one level and closes it again.
 * Engine.Reset clears the scene between the two runs of the last test but leaves levels.db under
 * the persistent data path alone, so the second run's row replaces the first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level 1 built and played by the example's own code.</summary>
public class LevelTests : SceneTest
{
    static int[] Saved(int level)
    {
        dbAccess db = Make<dbAccess>("db");
        int stars, score;
        db.OpenDB();
        db.getLevelStatus(level, out stars, out score);
        db.CloseDB();
        return new[] { stars, score };
    }

    [Fact]
    public void ReachingTheGoalEndsTheRunAndStopsTheTilt()
    {
        Level1 level = Level1.Build();
        Input.acceleration = new Vector3(0.3f, -0.2f, 0);
        Frames(3751);
        Assert.Equal("Time : 01:15", level.timer.guiText.text);
        Quaternion tilted = level.board.transform.rotation;
        // x² + z² = 0.6924 + 0.3077 ≈ 1, so y and w of the tilted rotation are near 0: the board
        // leans about an axis in the x–z plane.
        Assert.Equal(-0.8321f, tilted.x, 3);
        Assert.Equal(-0.5547f, tilted.z, 3);

        level.goal.SendMessage("OnTriggerEnter", level.ball.GetComponent<Collider>());
        Assert.True(level.ball == null);
        Assert.False(level.goal.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(level.sparkles.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(level.winningMusic.audio.isPlaying);
        Assert.True(level.finalScore.activeSelf);

        Input.acceleration = new Vector3(-0.5f, 0.5f, 0);
        Frames(100);
        Assert.Equal("Time : 01:15", level.timer.guiText.text);
        Assert.Equal(tilted, level.board.transform.rotation);
    }

    [Fact]
    public void FallingOnTheFloorScoresNothing()
    {
        Level1 level = Level1.Build();
        level.Play(10, true);
        Assert.True(level.ball == null);
        Assert.Equal(100, level.goal.GetComponent<GameControllerStages>().getTime());
        Assert.Equal("0", level.finalScore.guiText.text);
        Assert.DoesNotContain(level.stars, star => star.activeSelf);
        Assert.False(level.nextLevel.activeSelf);
        // getLevelStatus gives 0 and 0 both for a missing row and for a row of zeros, so this only
        // shows that nothing above zero was saved.
        Assert.Equal(new[] { 0, 0 }, Saved(1));
    }

    [Fact]
    public void FinalScoreCountsUpAndIsSavedWithItsStars()
    {
        Level1 level = Level1.Build();
        Frames(2001);
        level.goal.SendMessage("OnTriggerEnter", level.ball.GetComponent<Collider>());
        Frames(3);
        int counting = int.Parse(level.finalScore.guiText.text);
        Frames(200);
        int score = int.Parse(level.finalScore.guiText.text);
        Assert.InRange(score, 99900, 100100);
        Assert.InRange(counting, 1, score - 1);
        Assert.Equal(new[] { true, true, false }, level.stars.Select(star => star.activeSelf));
        Assert.True(level.nextLevel.activeSelf);
        Assert.Equal(new[] { 2, score }, Saved(1));

        // A faster run later replaces the level's row, now with three stars.
        Engine.Reset();
        level = Level1.Build();
        // The level column is the table's key and the insert replaces on conflict, so this run's
        // three stars and score overwrite the two-star row.
        level.Play(20, false);
        Assert.Equal(3, level.stars.Count(star => star.activeSelf));
        Assert.Equal(new[] { 3, int.Parse(level.finalScore.guiText.text) }, Saved(1));
    }
}
