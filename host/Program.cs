// The start program: it does the engine's part. It loads the first scene, runs 3 s of frames and prints the
// screen; then it reads commands, one a line, and prints the screen after each:
//   click <ObjectName>   touch that object (then 0.5 s of frames)
//   key <KeyCode>        press a key, e.g. key Escape (then 0.5 s of frames)
//   wait <seconds>       run frames
//   show                 print the screen again
//   quit                 quit (also at the end of input)
// Log lines (Debug.Log, errors, exceptions) are printed as they happen.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        EngineHost.SetSceneOrder("LoadingScreen", "MainScreen", "SelectScreen", "GameScreen");
        EngineHost.LoadFirstScene();
        EngineHost.Wait(3f);
        Console.Write(EngineHost.Screen());
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                continue;
            }
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            Console.WriteLine("> " + line.Trim());
            switch (parts[0])
            {
                case "click":
                    if (!EngineHost.Click(arg))
                    {
                        Console.WriteLine("Nothing was clicked: no active '" + arg + "' (or no active EventSystem).");
                    }
                    EngineHost.Wait(0.5f);
                    break;
                case "key":
                    KeyCode key;
                    if (!Enum.TryParse(arg, true, out key))
                    {
                        Console.WriteLine("Unknown key: " + arg);
                        continue;
                    }
                    EngineHost.PressKey(key);
                    EngineHost.Wait(0.5f);
                    break;
                case "wait":
                    float seconds;
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    {
                        Console.WriteLine("wait takes seconds, e.g. wait 2");
                        continue;
                    }
                    EngineHost.Wait(seconds);
                    break;
                case "show":
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    Console.WriteLine("Commands: click <ObjectName>, key <KeyCode>, wait <seconds>, show, quit");
                    continue;
            }
            Console.Write(EngineHost.Screen());
        }
        if (!EngineHost.QuitRequested)
        {
            Application.Quit();
        }
        Console.WriteLine("Quit.");
    }
}
