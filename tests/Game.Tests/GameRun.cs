using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>Starts the game as the start does, on a save folder, for the tests.</summary>
public static class GameRun
{
    public static string NewSaveFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>Loads Logo and runs frames until GameMain has started (Logo, Title, Game).</summary>
    public static GameMain Start(string saveFolder = null)
    {
        Engine.Reset();
        Application.persistentDataPath = saveFolder ?? NewSaveFolder();
        Random.InitState(0);
        Scenes.Register();
        SceneManager.LoadScene("Logo");
        GameMain main = null;
        for (int frame = 0; main == null && frame < Engine.FramesPerSecond * 30; frame++)
        {
            Engine.Step();
            main = Object.FindObjectOfType<GameMain>();
        }
        if (main == null) throw new System.TimeoutException("GameMain did not start");
        Engine.Step();
        return main;
    }

    /// <summary>Runs frames until done holds, for at most that much game time, and asserts it.</summary>
    public static void RunUntil(System.Func<bool> done, float seconds = 60f)
    {
        for (int frame = 0; frame < seconds * Engine.FramesPerSecond && !done(); frame++) Engine.Step();
        Xunit.Assert.True(done());
    }

    /// <summary>The text of the label on the live object of that name.</summary>
    public static string Label(string name)
    {
        return Engine.Objects.First(g => g.name == name && g.activeInHierarchy).GetComponent<UILabel>().text;
    }
}
