/*
 * Tests the tilt maze's scene props by building each prop on new game objects, stepping the engine
 * frame by frame with the base class's helpers and asserting on transforms, volumes, light
 * intensities and active flags. The music test works across level loads: objects made before a
 * load are kept, so it can check which music source and which listener outlive the next scene. The
 * small helpers at the top make the music sources, listeners and ball that several tests share.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Music, level props, effects and credits.</summary>
public class PropsTests : SceneTest
{
    /// <summary>
    /// Each call adds a new object named "Music"; passing the clip of music already playing is how
    /// the duplicate case is built.
    /// </summary>
    static AudioSource Music(AudioClip clip)
    {
        AudioSource music = Make<AudioSource>("Music");
        music.clip = clip;
        return music;
    }

    /// <summary>
    /// The tag lets the test check that a second listener made after a level load is removed while
    /// the first survives.
    /// </summary>
    static ListenerScript Listener()
    {
        ListenerScript listener = Make<ListenerScript>("Listener");
        listener.gameObject.tag = "AudioListener";
        return listener;
    }

    /// <summary>
    /// The ball gets a Collider so that collider can be passed as the argument of the props'
    /// OnTriggerEnter messages.
    /// </summary>
    static GameObject Ball()
    {
        GameObject ball = new GameObject("Goli");
        ball.AddComponent<Collider>();
        return ball;
    }

    /// <summary>
    /// One frame follows the load request, so the next objects are made after that frame and not in
    /// the same one as the request.
    /// </summary>
    static void LoadLevel(int level)
    {
        Application.LoadLevel(level);
        Engine.Frame();
    }

    [Fact]
    public void MusicCarriesAcrossScenesAndFadesOver()
    {
        ListenerScript listener = Listener();
        AudioSource menu = Music(new AudioClip());
        Make<backgroundLerp>("Menu").backgroundMusic = menu.gameObject;
        // Fifty frames are enough for the menu music to finish fading in to 0.7.
        Frames(50);
        Assert.Equal(0.7f, menu.volume, 2);

        LoadLevel(1);
        ListenerScript copy = Listener();
        AudioSource map = Music(new AudioClip());
        Make<backgroundLerp>("Map").backgroundMusic = map.gameObject;
        // One frame after the map music appears, the copied listener is gone and both sources are
        // mid-crossfade, strictly between 0.01 and 0.69.
        Engine.Frame();
        Assert.True(copy == null);
        Assert.False(listener == null);
        Assert.InRange(map.volume, 0.01f, 0.69f);
        Assert.InRange(menu.volume, 0.01f, 0.69f);
        Frames(50);
        Assert.Equal(0.7f, map.volume, 2);
        Assert.Equal(0, menu.volume, 2);

        // A level hands over its music too; the source still fading out goes.
        LoadLevel(2);
        Level1 level = Level1.Build();
        Frames(50);
        // By now the menu source has faded to zero and been destroyed.
        Assert.True(menu == null);
        AudioSource levelMusic = level.backgroundMusic.audio;
        Assert.Equal(0.7f, levelMusic.volume, 2);

        // The same clip again is dropped and the playing music carries on.
        LoadLevel(3);
        // The new source reuses the clip that is already playing.
        AudioSource again = Music(levelMusic.clip);
        Make<backgroundLerp>("Level").backgroundMusic = again.gameObject;
        Frames(5);
        Assert.True(again == null);
        Assert.False(levelMusic == null);
        Assert.Equal(0.7f, levelMusic.volume, 2);
    }

    [Fact]
    public void TeleporterShrinksMovesAndRegrowsTheBall()
    {
        GameObject ball = Ball();
        ball.transform.localScale = new Vector3(2, 2, 2);
        TeleportScript teleporter = Make<TeleportScript>("Teleporter");
        teleporter.goli = ball;
        teleporter.teleportEnd = new GameObject("End");
        teleporter.teleportEnd.transform.position = new Vector3(5, 0, 3);
        Engine.Frame();
        // A collider that is not the ball's must leave the ball's scale at 2 after 20 frames.
        teleporter.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("Stone"));
        Frames(20);
        Assert.Equal(new Vector3(2, 2, 2), ball.transform.localScale);

        teleporter.gameObject.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
        // The loop keeps the scale from the frame before the ball reaches x = 5, capped at 100
        // frames, so the later check shows the ball shrank below 0.2 before it moved.
        float scaleBeforeMove = 2;
        for (int i = 0; i < 100 && ball.transform.position.x != 5; i++)
        {
            scaleBeforeMove = ball.transform.localScale.x;
            Engine.Frame();
        }
        Assert.Equal(new Vector3(5, 0, 3), ball.transform.position);
        Assert.True(scaleBeforeMove < 0.2f);
        // After the move, 100 more frames must bring the scale back to 2.
        Frames(100);
        Assert.Equal(new Vector3(2, 2, 2), ball.transform.localScale);
    }

    [Fact]
    public void GateSlidesBackFiveUnitsWithItsSound()
    {
        GameObject ball = Ball();
        triggerScript gate = Make<triggerScript>("Gate");
        gate.goli = ball;
        gate.slider = new GameObject("Slider");
        // The slider starts at z = 10 and must end between 4.9 and 5, five units back.
        gate.slider.transform.localPosition = new Vector3(0, 0, 10);
        gate.bocker = new GameObject("Blocker");
        gate.sliderSound = new GameObject("SliderSound");
        gate.sliderSound.SetActive(false);
        Engine.Frame();
        gate.gameObject.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
        // The blocker is destroyed at once on the ball's trigger and the slider sound starts;
        // after 300 frames the sound is off again.
        Assert.True(gate.bocker == null);
        Assert.True(gate.sliderSound.activeSelf);
        Frames(300);
        Assert.False(gate.sliderSound.activeSelf);
        Assert.InRange(gate.slider.transform.localPosition.z, 4.9f, 5);
    }

    [Fact]
    public void GoalJumpsToTheMarkerFarthestFromTheBall()
    {
        // Markers sit at x = 0, 10 and 20, so the ends are 20 apart.
        endShiftingScript shifting = Make<endShiftingScript>("Shifter");
        shifting.endMarkers = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            shifting.endMarkers[i] = new GameObject("End" + i);
            shifting.endMarkers[i].transform.position = new Vector3(10 * i, 0, 0);
        }
        shifting.EndPoint = new GameObject("Goal");
        shifting.goli = Ball();
        shifting.shiftingTime = 1;
        Engine.Frame();
        Vector3 start = shifting.EndPoint.transform.position;
        Assert.Contains(shifting.endMarkers, marker => marker.transform.position.Equals(start));

        // The ball stands at one end, away from the goal's marker if that is the far end.
        bool atFarEnd = start.x == 20;
        // If the goal starts at 0 or 10 the ball goes to 0 and the goal must move to 20; if it
        // starts at 20 the ball goes to 20 and the goal must move to 0.
        shifting.goli.transform.position = new Vector3(atFarEnd ? 20 : 0, 0, 0);
        // With a shiftingTime of 1, the goal must stay put for 45 frames and have shifted by frame
        // 55.
        Frames(45);
        Assert.Equal(start, shifting.EndPoint.transform.position);
        Frames(10);
        Assert.Equal(new Vector3(atFarEnd ? 0 : 20, 0, 0), shifting.EndPoint.transform.position);
    }

    [Fact]
    public void HoverBobsUpAndDown()
    {
        GameObject pickup = new GameObject("Pickup");
        pickup.transform.position = new Vector3(3, 2, 1);
        HoverScript hover = pickup.AddComponent<HoverScript>();
        // Both extremes start at the starting height of 2; 1300 frames must reach 2 ± range to
        // four decimals while x and z stay fixed.
        float low = 2, high = 2;
        for (int i = 0; i < 1300; i++)
        {
            Engine.Frame();
            low = Math.Min(low, hover.transform.position.y);
            high = Math.Max(high, hover.transform.position.y);
        }
        Assert.Equal(2 - hover.range, low, 4);
        Assert.Equal(2 + hover.range, high, 4);
        Assert.Equal(3, hover.transform.position.x);
        Assert.Equal(1, hover.transform.position.z);
    }

    [Fact]
    public void CameraEasesToItsPositionAndRotation()
    {
        CameraMotionScript camera = Make<CameraMotionScript>("Camera");
        camera.position = new Vector3(0, 5, -10);
        camera.rotation = new Vector3(30, -45, 0);
        // Only y and z are checked for position; the rotation is compared as quaternion
        // components, so the eased rotation must match the same sign as Quaternion.Euler.
        Frames(2000);
        Assert.Equal(5, camera.transform.position.y, 2);
        Assert.Equal(-10, camera.transform.position.z, 2);
        Quaternion expected = Quaternion.Euler(camera.rotation), actual = camera.transform.rotation;
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
        Assert.Equal(expected.w, actual.w, 3);
    }

    [Fact]
    public void FlameFlaresAfterASecondAndLightsFlicker()
    {
        // The Light is added first so the script can read its own light.
        CrFlameLightScript flame = Make<Light>("Flame").gameObject.AddComponent<CrFlameLightScript>();
        flame.light2 = Make<Light>("Glow");
        flame.explosionSound = Make<AudioSource>("Explosion");
        CrFlickeringLightScript flicker = Make<CrFlickeringLightScript>("Torch");
        flicker.Lights = new[] { Make<Light>("Torch1"), Make<Light>("Torch2") };
        // At frame 45 both lights are dark and the sound is silent; by frame 65 the sound plays
        // and the lights are lit.
        Frames(45);
        Assert.Equal(0, flame.light.intensity);
        Assert.Equal(0, flame.light2.intensity);
        Assert.False(flame.explosionSound.isPlaying);
        Frames(20);
        Assert.True(flame.explosionSound.isPlaying);
        Assert.InRange(flame.light.intensity, flame.minIntensity, flame.maxIntensity);
        Assert.True(flame.light2.intensity > 0);
        // Both torches must share one intensity within the allowed range.
        Assert.Equal(flicker.Lights[0].intensity, flicker.Lights[1].intensity);
        Assert.InRange(flicker.Lights[0].intensity, flicker.MinIntensity, flicker.MaxIntensity);
    }

    [Fact]
    public void CreditsShowEachSceneThenLoadTheLevel()
    {
        CreditSceneSwitchScript credits = Make<CreditSceneSwitchScript>("Credits");
        credits.black = Texture("Black", new Rect(0, 0, 1400, 700));
        credits.black.color = Color.clear;
        credits.Scenes = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            credits.Scenes[i] = new GameObject("Credits" + i);
            credits.Scenes[i].SetActive(false);
        }
        credits.switchingTime = 1;
        credits.level = 5;
        Engine.Frame();
        Assert.True(credits.Scenes[0].activeSelf);

        int shown = 0;
        float lastAlpha = 0;
        // The overlay starts clear, so the first switch is allowed.
        bool cleared = true;
        // Each change of the active scene must be to the next index, after the black overlay has
        // gone fully clear since the last change and reached alpha above 0.9 just before it; the
        // loop stops when level 5 loads or after 1000 frames.
        for (int i = 0; i < 1000 && Application.loadedLevel != 5; i++)
        {
            Engine.Frame();
            int now = Array.FindIndex(credits.Scenes, scene => scene.activeSelf);
            if (Application.loadedLevel != 5 && now != shown)
            {
                Assert.Equal(shown + 1, now);
                Assert.True(lastAlpha > 0.9f && cleared);
                shown = now;
                cleared = false;
            }
            lastAlpha = credits.black.color.a;
            cleared |= lastAlpha == 0;
        }
        // All seven scenes must have been shown before the level loads.
        Assert.Equal(6, shown);
        Assert.Equal(5, Application.loadedLevel);
    }
}
