// The editor's and the player's part for the engine stand-in: builds the scenes (Scenes.cs), loads
// scene 0 and turns typed lines into waiting, taps, slider moves, trigger contacts and key presses.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host
{
    public static void Main()
    {
        Host host = new Host();
        // PlayerPrefs live in the file named by PLAYERPREFS_FILE, or in PlayerPrefs.txt in the
        // working directory when that variable is unset, so they outlast the run.
        host.Launch(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt");
        string line;
        while ((line = Console.ReadLine()) != null)
            host.Run(line);
    }

    /// <summary>Starts the game afresh, as launching the app does, with PlayerPrefs kept in that file.</summary>
    public void Launch(string prefsFile)
    {
        // Reset comes first so that objects, coroutines and prefs from an earlier launch are gone
        // before the scenes are registered.
        Engine.Reset(prefsFile);
        Scenes.Register();
        SceneManager.LoadScene(0);
        // LoadScene only marks scene 0 as pending. LoadNow builds it and wakes its objects right
        // away, so Start and Update wait for the first played frame.
        Engine.LoadNow();
    }

    public void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
            return;
        Engine.Say("> " + line.Trim());
        string why;
        try { why = Do(words); }
        catch (Exception e) { why = (e is TargetInvocationException ? e.InnerException : e).Message; }
        if (why != null)
            Engine.Say("can't: " + why);
    }

    string Do(string[] words)
    {
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait":
                // Play rounds to whole 0.02 s frames: wait 1 plays 50 frames, and wait 0.01 plays
                // none.
                Engine.Play(float.Parse(arg, CultureInfo.InvariantCulture));
                return null;
            case "tap":
                return Tap(arg.Split('.'), words.Skip(2).ToArray());
            case "slide":
                Slider slider = Engine.Find(arg)?.GetComponent<Slider>();
                if (slider == null)
                    return "no slider " + arg;
                slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
                return null;
            case "enter":
            case "exit":
                GameObject player = Engine.Find("thirdPersonPlayer");
                if (player == null || !player.activeInHierarchy)
                    return "the player is not in the scene";
                string why = Engine.SendTrigger(Engine.Find(arg), words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", player.GetComponent<Collider>());
                return why == null ? null : arg + ": " + why;
            case "key":
                if (!Enum.TryParse(arg, out KeyCode key))
                    return "no key " + arg;
                // The press is seen only during the next played frame, which clears it at its end,
                // so a wait must follow.
                Engine.PressKey(key);
                return null;
        }
        return "commands are wait S, tap Class.method [arg], slide name value, enter name, exit name, key Escape";
    }

    static string Tap(string[] names, string[] args)
    {
        // Takes the first active, enabled component whose type name matches, in the order the
        // objects were created.
        Component target = Engine.ActiveComponents().FirstOrDefault(c => c.GetType().Name == names[0]);
        if (target == null)
            return "no active " + names[0];
        // Only Class.method with exactly one dot is accepted, and the method must take as many
        // parameters as there are words after it.
        MethodInfo method = names.Length == 2 ? target.GetType().GetMethod(names[1], BindingFlags.Instance | BindingFlags.Public) : null;
        if (method == null || method.GetParameters().Length != args.Length)
            return names[0] + " has no public method " + string.Join(".", names.Skip(1)) + " taking " + args.Length + " argument(s)";
        method.Invoke(target, method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
        return null;
    }
}
