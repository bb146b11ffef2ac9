using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state (the session, the message listeners, the loaded scenes).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, on a fresh player and session, and reads what
/// the scripts log.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Log = new StringWriter();

    protected GameTest()
    {
        PlayerLoop.Reset();
        PlayerLoop.Output = Log;
        SessionModel.Instance.SelectedTopic = Topic.NONE;
        SessionModel.Instance.CharacterId = 0;
        SessionModel.Instance.ShowInstructionScreens = true;
        Program.Start();
    }

    public void Dispose()
    {
        Assert.DoesNotContain("Exception", Log.ToString());
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Execute(command);
        }
    }

    protected static GameObject Find(string name) => PlayerLoop.Find(name);

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    protected static bool Active(string name) => Find(name).activeInHierarchy;

    protected static Vector3 Position(string name) => Find(name).transform.localPosition;

    protected static string[] HeaderButtons() => new[] { "HomeButton", "ImprintButton", "BackButton" }.Where(Active).ToArray();

    protected static string Snapshot() => Get<BackgroundMusicController>("Audio").Mixer.current.name;

    protected static bool Playing(string name) => Get<ParticleSystem>(name).isPlaying;

    /// <summary>
    /// Loads a game scene as the menu would, with the session's character.
    /// </summary>
    protected static void LoadGame(string scene)
    {
        PlayerLoop.LoadScene(scene);
        PlayerLoop.Frame();
    }
}
