using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a new launch, with a database folder of its own.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "tilt-maze-tests", Guid.NewGuid().ToString());
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    protected static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    protected static GUITexture Texture(string name, Rect inset)
    {
        GUITexture texture = Make<GUITexture>(name);
        texture.pixelInset = inset;
        return texture;
    }

    /// <summary>One frame with a single touch at that screen point.</summary>
    protected static void Touch(TouchPhase phase, float x, float y)
    {
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
        Engine.Frame();
        Input.touches = new Touch[0];
    }

    protected static void Tap(float x, float y)
    {
        Touch(TouchPhase.Ended, x, y);
    }
}
