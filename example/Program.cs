// The engine's part for the app's scripts on the UnityEngine stand-in: loads the scene, runs a
// frame after start and after each typed line, and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Host : IDisposable {
    public readonly GameObject Root;

    public Host() {
        Root = Scene.Build();
        Engine.Frame();
    }

    public static void Main() {
        using var host = new Host();
        Console.Write(host.Screen());
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
            host.Run(line);
            Console.Write(host.Screen());
        }
    }

    /// <summary>Each active Text, and each active Image that has a sprite, in hierarchy order.</summary>
    public string Screen() {
        var screen = new StringBuilder("----\n");
        foreach (var graphic in Root.GetComponentsInChildren<Graphic>()) {
            var shown = graphic is Text text ? text.text : (graphic as Image)?.sprite?.name;
            if (shown != null) {
                screen.AppendLine(graphic.gameObject.name + ": " + shown + ", " + graphic.color);
            }
        }
        return screen.ToString();
    }

    /// <summary>Carries out one typed line, then runs a frame.</summary>
    public void Run(string line) {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var command = words.FirstOrDefault();
        int nth = 1;
        float seconds = 0;
        var key = KeyCode.None;
        if (command == "tap" && words.Length > 1 && (words.Length == 2 || int.TryParse(words[2], out nth) && nth > 0)) {
            var button = Root.GetComponentsInChildren<Button>().Where(b => b.gameObject.name == words[1]).Skip(nth - 1).FirstOrDefault();
            if (button == null) {
                Console.WriteLine("no active button " + words[1] + (nth > 1 ? " " + nth : ""));
            }
            button?.onClick.Invoke();
        } else if (command == "swipe" && words.Length == 1) {
            var swipe = Root.GetComponentsInChildren<IntroSwipe>().FirstOrDefault();
            if (swipe == null) {
                Console.WriteLine("nothing to swipe");
            }
            swipe?.OnPointerDown(new PointerEventData { position = new Vector2(300, 400) });
            swipe?.OnPointerUp(new PointerEventData { position = new Vector2(20, 400) });
        } else if (command == "escape" && words.Length == 1) {
            key = KeyCode.Escape;
        } else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0) {
        } else if (command == "lang" && words.Length == 2 && Enum.TryParse<Language>(words[1], out var language) && Enum.IsDefined(language)) {
            LM_LanguageManager.Instance.SetLanguage(language);
        } else {
            Console.WriteLine("unknown command: " + line);
            seconds = 0;
        }
        Engine.Frame(seconds, key);
    }

    /// <summary>Ends the scene, so its OnDestroy handlers let go of the static events.</summary>
    public void Dispose() {
        GameObject.Destroy(Root);
    }
}
