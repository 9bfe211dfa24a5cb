/*
 * Checks language lookup, delayed scene loading and small helpers. It covers
 * MultiLanguageSupporter before and after a country button and over a restart, and a NewGame click
 * that loads Intro on a later frame. It also covers PlayerPrefsExtension's stored enum, bools and
 * vectors, JsonHelper's array round trips, and Extension's 2D look-at and angle.
 */
using System.IO;
using Sound;
using UnityEngine;
using Xunit;
using static Play;

public class LanguageTests
{
    [Fact]
    public void ACountryButtonChangesTheLanguageForGood()
    {
        Start();
        // Korean is expected before any country button is clicked, ENG switches the same key to
        // English, and an unknown key gives null.
        Assert.Equal("안녕하세요", Singleton<MultiLanguageSupporter>.Instance.GetText("Hello"));
        Run("click ENG");
        Assert.Equal("Hello", Singleton<MultiLanguageSupporter>.Instance.GetText("Hello"));
        Assert.Null(Singleton<MultiLanguageSupporter>.Instance.GetText("Nothing"));
        // The English choice still holds after a restart, so it is kept over a quit.
        Restart();
        Assert.Equal("Save", Singleton<MultiLanguageSupporter>.Instance.GetText("Save"));
        // Play.Start set Engine.Out to TextWriter.Null, so it is swapped for a StringWriter here
        // to read back the debug line that typing into LanguageTest writes.
        StringWriter screen = new StringWriter();
        Engine.Out = screen;
        Run("type LanguageTest Hint");
        Assert.Contains("Debug: Hint", screen.ToString());
    }

    [Fact]
    public void LoadLevelLoadsTheSceneOfThatIndexOnALaterFrame()
    {
        Start();
        // Right after the click Main is still loaded; Intro replaces it once 0.1 seconds have
        // passed.
        Run("click NewGame");
        Assert.Equal(new[] { "Main" }, Engine.LoadedScenes);
        Run("wait 0.1");
        Assert.Equal(new[] { "Intro" }, Engine.LoadedScenes);
    }

    [Fact]
    public void PlayerPrefsExtensionKeepsKeysBoolsAndVectors()
    {
        Start();
        PlayerPrefsExtension.SetAudioKey("foot", AudioKey.Foot_Grass);
        Assert.Equal(AudioKey.Foot_Grass, PlayerPrefsExtension.GetAudioKey("foot"));
        // An unset key returns the default given, true, so the stored false must win over that
        // default.
        Assert.True(PlayerPrefsExtension.GetBool("unset", true));
        PlayerPrefsExtension.SetBool("flag", false);
        Assert.False(PlayerPrefsExtension.GetBool("flag", true));
        PlayerPrefsExtension.SetVector3("v", new Vector3(1, 2, 3));
        Assert.Equal(new Vector3(1, 2, 3), PlayerPrefsExtension.GetVector3("v"));
        PlayerPrefsExtension.SetVector2("w", new Vector2(4, 5));
        // GetVector2 is cast to Vector3 so it can be compared with a Vector3; the cast adds z = 0.
        Assert.Equal(new Vector3(4, 5, 0), (Vector3)PlayerPrefsExtension.GetVector2("w"));
    }

    [Fact]
    public void JsonHelperWrapsArrays()
    {
        // Round-trips an int array and an indented string array; the newline shows that
        // prettyPrint reached the output.
        string json = JsonHelper.ToJson(new[] { 1, 2 });
        Assert.Equal(new[] { 1, 2 }, JsonHelper.FromJson<int>(json));
        string pretty = JsonHelper.ToJson(new[] { "a" }, true);
        Assert.Contains("\n", pretty);
        Assert.Equal(new[] { "a" }, JsonHelper.FromJson<string>(pretty));
    }

    [Fact]
    public void ExtensionTurnsTheUpAxisAndGivesAnglesFrom0To360()
    {
        Start();
        Transform self = new GameObject("Self").transform;
        Transform target = new GameObject("Target").transform;
        // Target is one unit to the left, so after LookAt2D the up axis must point along (-1, 0,
        // 0) to within 1e-4. With up computed as (-sin z, cos z, 0), that is a z rotation of 90
        // degrees.
        target.position = new Vector3(-1, 0, 0);
        self.LookAt2D(target);
        Assert.True((self.up - new Vector3(-1, 0, 0)).magnitude < 1e-4f);
        // Straight down from the origin must come out as 270, not -90; the 3 is the number of
        // decimals compared.
        Assert.Equal(270f, Extension.GetAngle(Vector3.zero, new Vector3(0, -1, 0)), 3);
    }
}
