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

    public void Dispose()
    {
        File.Delete(prefs);
    }
}
