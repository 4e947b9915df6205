using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test opens the example's menu with its own PlayerPrefs file, a captured log and fresh
/// static game state, then steps the stand-in engine's frames as the player's time goes by.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected const float Frame = 1f / 60f;
    protected readonly StringWriter log = new StringWriter();
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    static GameTest() => Scenes.Register();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Console.SetOut(log);
        ScoreData.ResetAll();
        Time.timeScale = 1f;
        SceneManager.LoadScene(0);
    }

    public void Dispose()
    {
        // Leaves the static pause flag as a new game finds it.
        if (PauseManager.IsPaused) new GameObject("Reset").AddComponent<PauseManager>().ResumeGame();
        File.Delete(prefsFile);
    }

    protected static T Find<T>() where T : Component => Object.FindAnyObjectByType<T>();

    protected string PrefsFileText => File.Exists(prefsFile) ? File.ReadAllText(prefsFile) : "";

    /// <summary>Runs frames for the given time; the keys go down on the first one.</summary>
    protected static void Run(float seconds, params KeyCode[] keys)
    {
        Engine.Frame(Frame, keys);
        for (var t = Frame; t < seconds - Frame / 2; t += Frame) Engine.Frame(Frame);
    }

    /// <summary>Runs frames until the song reaches songTime; the keys go down on the frame that reaches it.</summary>
    protected static void PlayTo(float songTime, params KeyCode[] keys)
    {
        for (var frames = 0; Find<Conductor>().songPosition + Frame < songTime; frames++)
        {
            Assert.True(frames < 20000, "the song stands still");
            Engine.Frame(Frame);
        }
        Engine.Frame(Frame, keys);
    }
}
