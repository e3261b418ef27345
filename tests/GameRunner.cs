using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the start program joins it: a fresh world and fresh game singletons, the scene
/// order, LoadingScreen, then frames. One world per process, so tests run one at a time.
/// </summary>
public static class GameRunner
{
    public static string SaveFolder;

    public static void Start(string saveFolder = null)
    {
        EngineHost.Reset();
        ResetGameStatics();
        SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(SaveFolder);
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", SaveFolder);
        EngineHost.SetSceneOrder("LoadingScreen", "MainScreen", "SelectScreen", "GameScreen");
        EngineHost.LoadFirstScene();
        EngineHost.Wait(3f);
    }

    /// <summary>Starts again on the same profile folder, as a player restarting the program.</summary>
    public static void Restart()
    {
        Start(SaveFolder);
    }

    public static void Click(string name, float wait = 0.5f)
    {
        Assert.True(EngineHost.Click(name), "nothing to click named " + name + "\n" + EngineHost.Screen());
        EngineHost.Wait(wait);
    }

    public static void Key(KeyCode key, float wait = 0.5f)
    {
        EngineHost.PressKey(key);
        EngineHost.Wait(wait);
    }

    public static GameObject Active(string name)
    {
        return GameObject.Find(name);
    }

    public static void AssertNoException()
    {
        Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Exception"));
    }

    // Singletons of the game (SingletonNoMono<T> and classes holding a static instance of themselves)
    // outlive a world; a new start clears them as a new process would.
    private static void ResetGameStatics()
    {
        Assembly game = typeof(GameInterface).Assembly;
        foreach (Type type in game.GetTypes())
        {
            if (type.IsGenericTypeDefinition)
            {
                continue;
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.FieldType == type && !field.IsLiteral && !field.IsInitOnly)
                {
                    field.SetValue(null, null);
                }
            }
            if (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null && !type.ContainsGenericParameters)
            {
                ResetSingleton(typeof(SingletonNoMono<>), type);
            }
        }
    }

    private static void ResetSingleton(Type definition, Type type)
    {
        Type closed;
        try
        {
            closed = definition.MakeGenericType(type);
        }
        catch (ArgumentException)
        {
            return;
        }
        foreach (FieldInfo field in closed.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
        {
            if (field.FieldType == type)
            {
                field.SetValue(null, null);
            }
        }
    }
}
