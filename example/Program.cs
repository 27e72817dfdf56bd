// The start: does the editor's part (the level's objects and their public fields) and the
// engine's part (frames, tilt and the trigger the ball enters) for level 1.
using System;
using System.Linq;
using UnityEngine;

/// <summary>Level 1 as the editor lays it out, with the real scripts.</summary>
public class Level1
{
    /// <summary>
    /// Handles to the objects Build creates; Play drives the run through ball, goal, floor and
    /// finalScore, and Main reads timer, stars, finalScore and nextLevel afterwards.
    /// </summary>
    public GameObject board, ball, goal, timer, sparkles, backgroundMusic, winningMusic, floor, finalScore, nextLevel;
    public GameObject[] stars;

    /// <summary>
    /// Each GameObject constructor adds its object to the engine's scene list, so calling Build
    /// twice without Engine.Reset leaves both levels live, and both sets of scripts run each frame.
    /// Fields are set right after AddComponent and before any frame. That is early enough, because
    /// Awake and Start only run inside Engine.Frame.
    /// </summary>
    public static Level1 Build()
    {
        Level1 level = new Level1();
        level.ball = new GameObject("Goli");
        level.ball.AddComponent<Collider>();
        level.timer = new GameObject("Timer");
        level.timer.AddComponent<GUIText>();
        level.sparkles = new GameObject("EndingSparkles");
        level.sparkles.AddComponent<ParticleSystem>();
        level.backgroundMusic = Music("BackgroundMusic");
        level.winningMusic = Music("WinningMusic");
        level.nextLevel = new GameObject("NextLevel");
        level.nextLevel.AddComponent<GUITexture>().pixelInset = new Rect(-60, -100, 120, 40);
        level.stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            level.stars[i] = new GameObject("Star" + (i + 1));
            // Stars sit at x = −110, −30 and 50, each 60 wide, so together they span −110 to 110
            // with 20-pixel gaps, centred on the transform's position.
            level.stars[i].AddComponent<GUITexture>().pixelInset = new Rect(-110 + 80 * i, 20, 60, 60);
            level.stars[i].AddComponent<GuiPopOutScript>();
            // Engine.Frame skips inactive objects, so a star's script gets no Awake or Start until
            // the star is switched on; Main counts the active ones.
            level.stars[i].SetActive(false);
        }

        level.goal = new GameObject("GoalTrigger");
        level.goal.AddComponent<ParticleSystem>().Play();
        // The goal object is the hub: the final-score display, the board's PlayerController and
        // the floor's script all receive it as their controller object.
        GameControllerStages controller = level.goal.AddComponent<GameControllerStages>();
        level.finalScore = new GameObject("FinalScore");
        level.finalScore.AddComponent<GUIText>();
        level.finalScore.AddComponent<dbAccess>();
        displayFinalScore display = level.finalScore.AddComponent<displayFinalScore>();
        controller.Goli = level.ball;
        controller.backgroundMusic = level.backgroundMusic;
        controller.winningMusic = level.winningMusic;
        controller.endingSparcles = level.sparkles.GetComponent<ParticleSystem>();
        controller.score = level.timer.GetComponent<GUIText>();
        controller.FinalScoreObject = level.finalScore;
        display.star1 = level.stars[0].GetComponent<GUITexture>();
        display.star2 = level.stars[1].GetComponent<GUITexture>();
        display.star3 = level.stars[2].GetComponent<GUITexture>();
        display.nextevel = level.nextLevel.GetComponent<GUITexture>();
        display.gamecontrollerobject = level.goal;
        display.thisLevel = 1;

        level.board = new GameObject("Board");
        level.board.AddComponent<Rigidbody>();
        PlayerController player = level.board.AddComponent<PlayerController>();
        player.speed = 5;
        player.gameControllerObject = level.goal;

        level.floor = new GameObject("Floor");
        floorScript floor = level.floor.AddComponent<floorScript>();
        floor.goli = level.ball;
        floor.GameControllerStagesObject = level.goal;
        return level;
    }

    /// <summary>
    /// Each music object holds one AudioSource with an empty clip named after it; the source is not
    /// playing until some script calls Play on it.
    /// </summary>
    static GameObject Music(string name)
    {
        GameObject music = new GameObject(name);
        AudioSource source = music.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = name };
        source.playOnAwake = false;
        return music;
    }

    /// <summary>Tilts for the seconds given, lets the ball enter the goal or the floor, and runs
    /// frames until the score has counted up.</summary>
    public void Play(float seconds, bool fall)
    {
        Input.acceleration = new Vector3(0.3f, -0.2f, -0.9f);
        // With the default step of 0.02 s, Play(10, …) runs frames 0 through 500, 501 in all,
        // before the trigger is sent.
        for (int frame = 0; frame <= seconds / Time.deltaTime; frame++)
            Engine.Frame();
        (fall ? floor : goal).SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
        // The loop always runs at least one frame, and it stops after the first frame that leaves
        // the final score's text unchanged.
        string shown;
        do
        {
            shown = finalScore.guiText.text;
            Engine.Frame();
        } while (finalScore.guiText.text != shown);
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.WriteLine("usage: dotnet run --project example -- SECONDS [fall]");
            return;
        }
        Level1 level = Level1.Build();
        // Invariant culture makes "2.5" parse the same in any locale. Only a second argument of
        // exactly "fall" sends the ball to the floor; anything else sends it to the goal.
        level.Play(float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture), args.Length > 1 && args[1] == "fall");
        Console.WriteLine(level.timer.guiText.text);
        Console.WriteLine("Stars: " + level.stars.Count(s => s.activeSelf));
        Console.WriteLine("Score: " + level.finalScore.guiText.text);
        Console.WriteLine("Next level button: " + (level.nextLevel.activeSelf ? "shown" : "hidden"));
        Console.WriteLine("Database: " + Application.persistentDataPath + "/levels.db");
    }
}
