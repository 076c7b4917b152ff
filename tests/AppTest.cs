using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts use static events and singletons, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets its own PlayerPrefs file, English, and captured output.</summary>
public abstract class AppTest : IDisposable {
    protected readonly StringWriter Output = new StringWriter();
    protected readonly StringWriter Errors = new StringWriter();

    protected AppTest() {
        Engine.PrefsFile = Path.GetTempFileName();
        Engine.QuitRequested = false;
        Console.SetOut(Output);
        Console.SetError(Errors);
        LM_LanguageManager.Instance.SetLanguage(Language.EN);
    }

    protected Host Start(bool introSeen = true) {
        if (introSeen) {
            PlayerPrefs.SetInt(Constants.IntroShown, 1);
        }
        return new Host();
    }

    /// <summary>The screen's lines for that object name, without the name.</summary>
    protected static string[] Shown(Host host, string name) {
        return host.Screen().Split('\n').Where(l => l.StartsWith(name + ": ")).Select(l => l.Substring(name.Length + 2)).ToArray();
    }

    /// <summary>Only the texts or sprite names of those lines.</summary>
    protected static string[] Values(Host host, string name) {
        return Shown(host, name).Select(s => s.Split(", RGBA")[0]).ToArray();
    }

    public void Dispose() {
        File.Delete(Engine.PrefsFile);
    }
}
