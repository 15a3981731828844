/*
 * Runs the Introduction object in an empty temporary folder on a given platform and checks the
 * folders, level file, prefs and scene it leaves; a second start in the same folder shows what a
 * later start keeps.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class IntroductionTests : SceneTest
{
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;

    private void Start(RuntimePlatform platform)
    {
        Frames.Reset();
        Application.platform = platform;
        Application.dataPath = folder + "/Data";
        Application.persistentDataPath = folder;
        new GameObject("Introduction").AddComponent<Introduction>();
        // No scene is asked for in the first 190 frames; the tests expect one within the next 20.
        Frames.Run(190);
        Assert.Equal(-1, SceneManager.lastLoaded);
        Frames.Run(20);
    }

    [Fact]
    public void AFirstStartOpensTheFirstLevelAndALaterOneTheMenu()
    {
        Info.achievement = null;
        Start(RuntimePlatform.WindowsPlayer);
        foreach (string name in new[] { "Edytor", "Gotowe", "Kampania", "Online" })
        {
            Assert.True(Directory.Exists(folder + "/Data/" + name));
        }
        Assert.Equal(folder + "/Data/Kampania/0.txt", Info.sciezkaGra);
        Assert.True(File.Exists(Info.sciezkaGra));
        Assert.Equal(5, PlayerPrefs.GetInt("Zycie"));
        Assert.Equal(2, PlayerPrefs.GetInt("Opcje1"));
        Assert.Equal(new bool[6], Info.achievement);
        Assert.Equal(3, SceneManager.lastLoaded);
        Assert.Equal(2, Info.scenaPorzednia);

        // Marks the saved level and adds a bundled level 1 beside the program, so the second start
        // shows that a saved level is kept while a new bundled one is copied.
        File.WriteAllText(Info.sciezkaGra, "played");
        string bundled = Path.Combine(AppContext.BaseDirectory, "Resources", "Kampania", "1.txt");
        File.WriteAllText(bundled, "new");
        try
        {
            Start(RuntimePlatform.WindowsPlayer);
        }
        finally
        {
            // Removed even when the start fails, so other runs don't see the extra bundled level.
            File.Delete(bundled);
        }
        Assert.Equal("played", File.ReadAllText(folder + "/Data/Kampania/0.txt"));
        Assert.Equal("new", File.ReadAllText(folder + "/Data/Kampania/1.txt"));
        Assert.Equal(1, SceneManager.lastLoaded);
    }

    [Fact]
    public void OnIPhoneTheSaveGoesUnderAll()
    {
        Start(RuntimePlatform.IPhonePlayer);
        Assert.True(File.Exists(folder + "/All/Kampania/0.txt"));
        Assert.Equal(1, PlayerPrefs.GetInt("Opcje1"));
    }
}
