/*
 * Tests the language manager and the resource helpers mostly by direct calls; one test drives the
 * scene to watch localized texts follow language changes. Each test inherits from AppTest a fresh
 * PlayerPrefs file, English as the language, and captured console output and errors.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalisationTests : AppTest {

    [Fact]
    public void GetStringAnswersInTheCurrentLanguage() {
        LM_LanguageManager.Instance.SetLanguage(Language.DE);
        Assert.Equal("Übungen", LM_LanguageManager.Instance.GetString("Header_0"));
        LM_LanguageManager.Instance.SetLanguage(Language.EN);
        Assert.Equal("Exercises", LM_LanguageManager.Instance.GetString("Header_0"));
    }

    [Fact]
    public void MissingKeyFallsBackToTheOtherLanguageAndAnUnknownOneGivesNull() {
        // The current language is English here, yet "Kopf hoch" comes back, so a key with no
        // English entry is answered from German. A key in neither language gives null and writes
        // an error line to the captured error stream.
        Assert.Equal("Kopf hoch", LM_LanguageManager.Instance.GetString("Book_Name_0"));
        Assert.Null(LM_LanguageManager.Instance.GetString("No_Such_Key"));
        Assert.Contains("Error: String resource with key \"No_Such_Key\" could not found!", Errors.ToString());
    }

    [Fact]
    public void LanguageComesFromPlayerPrefsElseFromTheSystemLocale() {
        // With the prefs file gone there is no saved choice, so the UI culture decides: a German
        // locale gives DE, and French, which is neither language, gives EN. Once SetLanguage has
        // run, its choice wins over the French locale.
        File.Delete(Engine.PrefsFile);
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        Assert.Equal(Language.DE, LM_LanguageManager.Instance.GetLanguage());
        CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
        Assert.Equal(Language.EN, LM_LanguageManager.Instance.GetLanguage());
        LM_LanguageManager.Instance.SetLanguage(Language.DE);
        Assert.Equal(Language.DE, LM_LanguageManager.Instance.GetLanguage());
    }

    [Fact]
    public void SetLanguageRefreshesLocalizedTextsUpperCasedUntilTheyAreDestroyed() {
        Text tab;
        // The "lang" command switches the language live, and the tab text is shown upper-cased in
        // either language.
        using (var host = Start()) {
            host.Run("lang DE");
            Assert.Equal(new[] { "ÜBUNGEN" }, Values(host, "Tab_0_Text"));
            host.Run("lang EN");
            Assert.Equal(new[] { "EXERCISES" }, Values(host, "Tab_0_Text"));
            tab = host.Root.GetComponentsInChildren<Text>().First(t => t.gameObject.name == "Tab_0_Text");
        }
        // The host is disposed by now, so the text no longer follows language changes and keeps
        // its last English value.
        LM_LanguageManager.Instance.SetLanguage(Language.DE);
        Assert.Equal("EXERCISES", tab.text);
    }

    [Fact]
    public void ResourceHelpersLoadAssetsAndInstantiatePrefabs() {
        // Engine.Assets stands in for the resource store, keyed by path. Sprites and clips come
        // back as the stored object itself, while LoadPrefab returns a new object carrying the
        // prefab's name. A missing prefab gives null and a warning.
        var sprite = new Sprite();
        var clip = new AudioClip();
        var prefab = new GameObject("Prefab");
        Engine.Assets["Sprites/Sheep"] = sprite;
        Engine.Assets["Sounds/Click"] = clip;
        Engine.Assets["Prefabs/Prefab"] = prefab;
        Assert.Same(sprite, LM_ResourceManager.Instance.LoadSprite("Sprites/Sheep"));
        Assert.Same(clip, LM_ResourceManager.Instance.LoadAudioCLip("Sounds/Click"));
        var instance = LM_ResourceManager.Instance.LoadPrefab("Prefabs/Prefab");
        Assert.NotSame(prefab, instance);
        Assert.Equal("Prefab", instance.name);
        Assert.Null(LM_ResourceManager.Instance.LoadPrefab("Prefabs/Missing"));
        Assert.Contains("Warning: LoadPrefab failed, the prefab could not be found: Prefabs/Missing", Errors.ToString());
        GameObject.Destroy(prefab);
        GameObject.Destroy(instance);
    }

    [Fact]
    public void RemoveSentenceEndDropsEndMarks() {
        // Periods, question marks and exclamation marks are removed and the spaces kept, so
        // "Hallo. Wie gehts?!" becomes "Hallo Wie gehts". Null gives an empty string, not null.
        Assert.Equal("Hallo Wie gehts", LM_ResourceManager.RemoveSentenceEnd("Hallo. Wie gehts?!"));
        Assert.Equal(string.Empty, LM_ResourceManager.RemoveSentenceEnd(null));
    }

    [Fact]
    public void ExerciseToStringGivesIdNameAndFavouriteALine() {
        // No name is set, yet ToString prints "Stretching" for id 2. Each of the three values is
        // followed by Environment.NewLine.
        var exercise = new Exercise { Id = 2, Favorited = true };
        Assert.Equal("2" + Environment.NewLine + "Stretching" + Environment.NewLine + "True" + Environment.NewLine, exercise.ToString());
    }
}
