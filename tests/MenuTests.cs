/*
 * Builds small scenes from GUITextures and the menu scripts, drives them with engine frames, tilt
 * and touches, and checks pixel insets, colours, PlayerPrefs and Application.loadedLevel. A level
 * load only shows in loadedLevel once the frame in which it was asked for has ended, since
 * Engine.Frame applies it last. PlayerPrefs live in memory and survive scene loads, which the
 * splash test relies on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The map, the menus, calibration and the splash.</summary>
public class MenuTests : SceneTest
{
    [Fact]
    public void MapFitsTheScreenHeightAndPlacesItsMarkers()
    {
        Screen.width = 2800;
        Screen.height = 1400;
        GUITexture marker = Texture("Level2", new Rect(-20, -20, 40, 40));
        marker.transform.position = new Vector3(0.75f, 0.25f, 0);
        marker.gameObject.AddComponent<mapMarkerPosition>();
        GUITexture map = Texture("Map", new Rect());
        map.gameObject.AddComponent<sizeScript>().mapMarkers = new[] { marker.gameObject };
        Engine.Frame();
        Assert.Equal(new Rect(-1048, -700, 2096, 1400), map.pixelInset);
        // A map 2096 wide centred on the 2800-wide screen spans x 352 to 2448, and 352 + 0.75 ×
        // 2096 = 1924. That equals the marker's new centre, 0.5 × 2800 + 504 + 20. Its y stays at
        // 0.25 × 1400 = 350 = 700 − 370 + 20.
        Assert.Equal(new Rect(504, -370, 40, 40), marker.pixelInset);
        Assert.Equal(new Vector3(0.5f, 0.5f, 4), marker.transform.position);
    }

    static GUITexture[] LevelMarkers()
    {
        return Enumerable.Range(1, 3).Select(level =>
        {
            GUITexture marker = Texture("Level" + level, new Rect(100 * level, 0, 40, 40));
            marker.gameObject.AddComponent<dbAccess>();
            marker.gameObject.AddComponent<checkForLevel>().level = level;
            return marker;
        }).ToArray();
    }

    static void AssertSpins(GUITexture marker)
    {
        // Markers are 40 wide, so the centre is x + 20. The check passes once the width has
        // dropped below 5 and later come back to exactly 40, with the centre held on every frame.
        float centre = marker.pixelInset.x + 20;
        bool shrunk = false, regrown = false;
        for (int i = 0; i < 100; i++)
        {
            Engine.Frame();
            Assert.Equal(centre, marker.pixelInset.x + marker.pixelInset.width / 2, 0);
            shrunk |= marker.pixelInset.width < 5;
            regrown |= shrunk && marker.pixelInset.width == 40;
        }
        Assert.True(regrown);
    }

    [Fact]
    public void FirstLevelWithoutAScoreSpins()
    {
        GUITexture[] markers = LevelMarkers();
        AssertSpins(markers[0]);
        Assert.Equal(new Rect(200, 0, 40, 40), markers[1].pixelInset);

        // Engine.Reset clears the scene but not levels.db, so the new markers read the row saved
        // for level 1. Level 2 then spins, and levels 1 and 3 keep their insets.
        Engine.Reset();
        dbAccess db = Make<dbAccess>("db");
        db.OpenDB();
        db.updateLevelStatus(1, 2, 100000);
        db.CloseDB();
        markers = LevelMarkers();
        AssertSpins(markers[1]);
        Assert.Equal(new Rect(100, 0, 40, 40), markers[0].pixelInset);
        Assert.Equal(new Rect(300, 0, 40, 40), markers[2].pixelInset);
    }

    [Fact]
    public void TouchEndingOnALevelLoadsIt()
    {
        Texture("Level3", new Rect(0, 0, 100, 50)).gameObject.AddComponent<levelSwitch>().level = 3;
        // The texture's transform stays at the origin, so its hit area is x 0 to 100 and y 0 to
        // 50: x = 150 misses it and x = 50 hits.
        Tap(150, 25);
        Assert.Equal(0, Application.loadedLevel);
        Tap(50, 25);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void CalibrationLoadsTheLevelOnceThePhoneIsLevel()
    {
        GUIText text = Make<GUIText>("Text");
        text.gameObject.tag = "text";
        AccCheckSwitch calibration = Texture("Level4", new Rect(0, 0, 40, 40)).gameObject.AddComponent<AccCheckSwitch>();
        calibration.background = Texture("Background", new Rect(0, 0, 1400, 700));
        calibration.caliberator = Texture("Caliberator", new Rect(600, 300, 200, 200));
        calibration.caliberator_x = Texture("X", new Rect(500, 300, 20, 20));
        calibration.caliberator_y = Texture("Y", new Rect(600, 400, 20, 20));
        calibration.level = 4;
        Input.acceleration = new Vector3(0.5f, -0.3f, 0);
        Tap(20, 20);
        Assert.Equal(0, calibration.background.color.a);

        // Once unlocked is set, a tap shows the background, the calibrator, both dots and the
        // tagged text at alpha 1, and moves the dots with the tilt. Ten frames at tilt (0.5, −0.3)
        // still load nothing.
        calibration.unlocked = true;
        Tap(20, 20);
        Assert.All(new[] { calibration.background.color, calibration.caliberator.color, calibration.caliberator_x.color,
            calibration.caliberator_y.color, text.material.color }, color => Assert.Equal(1, color.a));
        Assert.Equal(600, calibration.caliberator_x.pixelInset.x, 3);
        Assert.Equal(340, calibration.caliberator_y.pixelInset.y, 3);
        Frames(10);
        Assert.Equal(0, Application.loadedLevel);

        // A further tap hides the calibrator. A near-level tilt of (0.1, −0.1) alone loads
        // nothing; level 4 only arrives after the next tap and one more frame.
        Tap(20, 20);
        Assert.Equal(0, calibration.caliberator.color.a);
        Input.acceleration = new Vector3(0.1f, -0.1f, 0);
        Frames(2);
        Assert.Equal(0, Application.loadedLevel);
        Tap(20, 20);
        Engine.Frame();
        Assert.Equal(4, Application.loadedLevel);
    }

    static faderscript Splash()
    {
        GUITexture fader = Texture("Fader", new Rect(0, 0, 1400, 700));
        fader.color = Color.black;
        faderscript splash = fader.gameObject.AddComponent<faderscript>();
        splash.jalrodorLogo = Texture("Logo", new Rect());
        splash.FFLogo = Texture("FFLogo", new Rect());
        splash.backgroundGrad = Texture("Background", new Rect());
        splash.presentsText = Make<GUIText>("Presents");
        return splash;
    }

    [Fact]
    public void SplashPlaysOnceARun()
    {
        faderscript splash = Splash();
        Frames(90);
        Assert.Equal(1, PlayerPrefs.GetInt("gameState"));
        Assert.Equal(0, splash.presentsText.material.color.a);
        Frames(105);
        Assert.Equal(Color.white, splash.presentsText.material.color);
        float beforeBlack = splash.guiTexture.color.a;
        Frames(100);
        Assert.True(splash.guiTexture.color.a > beforeBlack);
        // After the batches of 90, 105 and 100 frames the FF logo still exists. Ten frames later
        // all four objects compare equal to null, and one frame after that the fader's alpha
        // starts to drop.
        Assert.False(splash.FFLogo == null);
        Frames(10);
        Assert.True(splash.jalrodorLogo == null && splash.FFLogo == null && splash.backgroundGrad == null && splash.presentsText == null);
        float cleared = splash.guiTexture.color.a;
        Engine.Frame();
        Assert.True(splash.guiTexture.color.a < cleared);

        // LoadLevel(0) takes effect at the end of the next frame, destroying every object not
        // marked to be kept. PlayerPrefs still hold gameState 1, and a fresh splash then has its
        // logo and text gone after one frame.
        Application.LoadLevel(0);
        Engine.Frame();
        splash = Splash();
        Engine.Frame();
        Assert.True(splash.jalrodorLogo == null && splash.presentsText == null);
    }

    [Fact]
    public void ExitButtonQuitsAndForgetsOnlyTheGameState()
    {
        PlayerPrefs.SetInt("gameState", 1);
        PlayerPrefs.SetInt("sound", 1);
        Make<ApplicationQuit>("Quit");
        Texture("Exit", new Rect(0, 0, 50, 50)).gameObject.AddComponent<exitScript>();
        Tap(100, 100);
        Assert.Equal(1, PlayerPrefs.GetInt("gameState"));
        Tap(25, 25);
        // GetInt gives 0 for a missing key, so this holds whether gameState was deleted or set to
        // 0, while sound must still be 1.
        Assert.Equal(0, PlayerPrefs.GetInt("gameState"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
    }

    [Fact]
    public void EachTapTogglesTheExitScreen()
    {
        GameObject screen = new GameObject("ExitScreen");
        screen.SetActive(false);
        Texture("Exit", new Rect(0, 0, 50, 50)).gameObject.AddComponent<exitHandleScriptStage1>().exitScreen = screen;
        Tap(25, 25);
        Assert.True(screen.activeSelf);
        Tap(25, 25);
        Assert.False(screen.activeSelf);
    }

    [Fact]
    public void HeldButtonShrinksAndTapsOncePerPress()
    {
        GUITexture button = Texture("Play", new Rect(100, 100, 200, 100));
        button.gameObject.AddComponent<touchHandlerForButtons>().tap = new AudioClip();
        Touch(TouchPhase.Began, 150, 150);
        // The pressed inset is the 200 × 100 button scaled to 90% about its centre: 180 = 0.9 ×
        // 200 with x moved in by 10, and 90 = 0.9 × 100 with y moved in by 5.
        Assert.Equal(new Rect(110, 105, 180, 90), button.pixelInset);
        AudioSource sound = button.gameObject.audio;
        Assert.True(sound.isPlaying);
        sound.Stop();
        Touch(TouchPhase.Stationary, 150, 150);
        Assert.False(sound.isPlaying);
        Touch(TouchPhase.Ended, 150, 150);
        Assert.Equal(new Rect(100, 100, 200, 100), button.pixelInset);
        Touch(TouchPhase.Began, 150, 150);
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void PopupStartsHiddenAndGrowsFromItsCentre()
    {
        GUITexture popup = Texture("Popup", new Rect(100, 100, 200, 100));
        popup.gameObject.AddComponent<hidePopup>();
        popup.gameObject.AddComponent<GuiPopOutScript>();
        Engine.Frame();
        Assert.False(popup.gameObject.activeSelf);
        popup.gameObject.SetActive(true);
        Engine.Frame();
        Assert.InRange(popup.pixelInset.width, 1, 199);
        // The half-grown popup keeps the full rectangle's centre: 100 + 200 / 2 = 200 and 100 +
        // 100 / 2 = 150.
        Assert.Equal(200, popup.pixelInset.x + popup.pixelInset.width / 2, 3);
        Assert.Equal(150, popup.pixelInset.y + popup.pixelInset.height / 2, 3);
        Frames(100);
        Assert.Equal(200, popup.pixelInset.width, 3);
        Assert.Equal(100, popup.pixelInset.x, 3);
    }

    [Fact]
    public void PassThroughSceneLoadsItsLevel()
    {
        Make<onLoadSwitchLevel>("Switch").level = 2;
        Engine.Frame();
        // loadedLevel only changes at the end of a frame, so the switch was asked for within this
        // first frame.
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void TextTurnsBlack()
    {
        GUIText text = Make<GUIText>("Title");
        text.gameObject.AddComponent<textColorScript>();
        Engine.Frame();
        Assert.Equal(Color.black, text.material.color);
    }
}
