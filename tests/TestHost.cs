/*
 * Gives each test a clean engine, network state and player list, a fixed random seed and its own
 * temporary data folder, and clears the shared instance of every singleton manager so none
 * survives from an earlier test. Tests then call Start to boot the game as a new run does, and
 * drive time with Frames, Key or direct steps. Dispose removes the data folder afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;

// A fresh engine, save folder and set of managers for each test, then the start, as a new run has.
public abstract class TestHost : IDisposable
{
    protected const float FRAME = 1f / 30f;

    protected TestHost()
    {
        EngineHost.Reset();
        SteamHost.Reset();
        NetworkHub.Reset();
        NetPlayer.players.Clear();
        UnityEngine.Random.InitState(1);
        // A new GUID per test keeps save data from leaking between tests, even when they run one
        // after another in the same process.
        EngineHost.dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        foreach (Type type in typeof(GameStart).Assembly.GetTypes())
        {
            // Only types whose direct base is a constructed Singleton<> match; nulling its static
            // _instance forces the next access to build a fresh manager.
            if (type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(Singleton<>))
            {
                type.BaseType.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }
    }

    protected void Start()
    {
        new GameObject("GameStart").AddComponent<GameStart>();
    }

    protected static void Frames(float seconds)
    {
        // The small margin stops float build-up from adding an extra step: Frames(0.2f) takes 6
        // steps and Frames(2) takes 60.
        for (float time = 0; time < seconds - 0.0001f; time += FRAME)
        {
            EngineHost.Step(FRAME);
        }
    }

    protected static void Key(KeyCode key)
    {
        // The press and the release each get their own frame, so code polling input sees the key
        // down, then up.
        EngineHost.Press(key);
        EngineHost.Step(FRAME);
        EngineHost.Release(key);
        EngineHost.Step(FRAME);
    }

    protected static GameObject Root(string name)
    {
        return EngineHost.roots.First(root => root.name == name);
    }

    protected static string Text(Transform root, string path)
    {
        // Throws if path is not found, since Find then returns null.
        return root.Find(path).GetComponent<TextMeshProUGUI>().text;
    }

    // The sounds playing now, by name.
    protected static List<string> Sounds()
    {
        Transform audio = MonoBehaviourSingleton<AudioManager>.instance.transform;
        return Enumerable.Range(0, audio.childCount).Select(i => audio.GetChild(i).name).ToList();
    }

    public void Dispose()
    {
        if (Directory.Exists(EngineHost.dataPath))
        {
            Directory.Delete(EngineHost.dataPath, true);
        }
    }
}
