using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh launch of the host on its own PlayerPrefs file, with what it prints kept.</summary>
public class Game : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    protected readonly string prefs = Path.GetTempFileName();
    protected readonly Host host = new Host();

    public Game()
    {
        Engine.output = log;
        host.Launch(prefs);
    }

    protected void Play(params string[] lines)
    {
        foreach (string line in lines)
            host.Run(line);
    }

    protected static GameObject Obj(string name)
    {
        return Engine.Find(name);
    }

    protected int Said(string what)
    {
        return log.ToString().Split(what).Length - 1;
    }

    /// <summary>From the splash through the menu and the showroom into that level, "unlockLevel" set first.</summary>
    protected void StartLevel(int level, int unlocked = 10)
    {
        PlayerPrefs.SetInt("unlockLevel", unlocked);
        Play("wait 1", "tap Menus_Script_Handler.level_button_pressed " + level, "tap VehicleSelection_Handler.selectCurrentCar",
            "tap VehicleSelection_Handler.selectCurrentCar", "wait 2.1");
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }
}
