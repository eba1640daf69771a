using System;
using System.IO;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// What the tests share in driving the Player: fresh save folders, clicks, texts and ids.
/// </summary>
public static class Play
{
    /// <summary>A new empty save folder of the test's own.</summary>
    public static string NewSave()
    {
        string save = Path.Combine(Path.GetTempPath(), "GameTests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(save);
        return save;
    }

    /// <summary>Clicks the button at the path, which must be active and interactable.</summary>
    public static void Click(Player player, string path)
    {
        Assert.Equal("", player.Execute("click " + path));
    }

    public static string Text(Player player, string path)
    {
        return player.Find(path).GetComponent<Text>().text;
    }

    public static string Id(GameEntity entity)
    {
        return entity.view.GameObject.GetInstanceID().ToString();
    }
}
