using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install in a new process: no PlayerPrefs, the game's statics as
/// first loaded, and the example's scene.
/// </summary>
public abstract class SceneTest : IDisposable
{
    /// <summary>
    /// The game's statics as a new process has them.
    /// </summary>
    static readonly List<(FieldInfo field, object value)> statics = typeof(GameManager).Assembly.GetTypes()
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly)
        .Select(field => (field, field.GetValue(null))).ToList();

    protected SceneTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Advertisement.testReady = true;
        Advertisement.testResult = ShowResult.Finished;
        Host.Exceptions.Clear();
        Host.RegisterScene(0, SceneBuilder.Build);
    }

    /// <summary>
    /// Starts the game anew with the stages up to completed already completed: loads the scene and
    /// runs its first frame.
    /// </summary>
    protected static void Load(int completed = 0, bool storyPlayed = true)
    {
        foreach (var (field, value) in statics) field.SetValue(null, value);
        PlayerPrefs.SetInt(GameManager.keyLevelNumber, completed);
        PlayerPrefs.SetInt(Story1BeginController.keyStory1Begin, storyPlayed ? 1 : 0);
        Host.LoadScene(0);
        Host.RunFrame(1f / 60f);
    }

    /// <summary>
    /// Runs example commands, one a line, and returns what they and the game printed.
    /// </summary>
    protected static string Do(params string[] commands)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (string command in commands) Program.Run(command, output);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static GameObject Find(string path)
    {
        return GameObject.Find(path);
    }

    protected static T Find<T>(string path)
    {
        return GameObject.Find(path).GetComponent<T>();
    }

    protected static string Text(string path)
    {
        return Find<Text>(path).text;
    }

    protected static string Panels()
    {
        return Program.Status().Split("panels=[")[1].Split(']')[0];
    }

    protected static GameManager Game
    {
        get { return GameManager.instance; }
    }

    public void Dispose()
    {
        Assert.Empty(Host.Exceptions);
    }
}
