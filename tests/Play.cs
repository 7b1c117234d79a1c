/*
 * Base for the end-to-end tests below: each instance points the program at a new temporary data
 * folder through environment variables, boots the scenes and runs the first step, and disposal
 * resets the host and deletes that folder with everything in it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes on a fresh data folder, as a player would.</summary>
public abstract class Play : IDisposable
{
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "cardtable-" + Guid.NewGuid());

    protected Play(params (string key, string value)[] settings)
    {
        Directory.CreateDirectory(Data);
        Environment.SetEnvironmentVariable("STANDIN_DATA_DIR", Data);
        // The environment belongs to the whole process, so settings left by an earlier test are
        // cleared before the fixed seed and this test's own settings are applied.
        foreach (string k in new[] { "STANDIN_SEED", "STANDIN_INTERNET", "STANDIN_GALLERY_IMAGE", "STANDIN_SERVER_DOWN", "STANDIN_NO_ADS" })
            Environment.SetEnvironmentVariable(k, null);
        Environment.SetEnvironmentVariable("STANDIN_SEED", "7");
        foreach (var (key, value) in settings) Environment.SetEnvironmentVariable(key, value);
        Debug.Sink = s => { };
        Scenes.Boot();
        Host.Run(Game.Step);
    }

    /// <summary>A later start of the program on the same data.</summary>
    protected void Restart()
    {
        Scenes.Boot();
        Host.Run(Game.Step);
    }

    protected static string Do(string command) => Game.Do(command);
    protected static T Get<T>(string name) where T : Component => Game.Find(name).GetComponent<T>();
    protected static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;
    /// <summary>
    /// activeSelf ignores parents, so this stays true for an object under an inactive parent.
    /// </summary>
    protected static bool On(string name) => Game.Find(name).activeSelf;

    public void Dispose()
    {
        Host.Reset();
        Directory.Delete(Data, true);
    }
}
