/*
 * Runs the start screens through a Player: the main menu, role selection, the talent tree and the
 * config assets that load and save the JSON data behind them. Fresh either creates a save folder
 * with a LocalData file or reuses a given folder, then starts the Player without a seed; OpenTree
 * goes on from there to the talent window. Tests click through the UI, read its texts and read
 * back the files the game writes using Saved, so they check both what is shown and what is stored.
 * The awake test's restart reuses Application.persistentDataPath, the folder the Player was
 * started on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// The start of the game as a user runs it from the Player: the main menu, role selection, the talent
/// tree and the config assets behind them.
/// </summary>
public class StartTests
{
    private const string MAIN = "Canvas/GT_Prefab_UI_MainWindow";
    private const string SELECTION = "Canvas/GT_Prefab_UI_SelectionWindow";
    private const string TREE = "Canvas/GT_Prefab_UI_TalentTreeWindow";
    /// <summary>
    /// Talent nodes in the order of the saved TalentPoints array, so Attack is index 1.
    /// </summary>
    private static readonly string[] TALENTS = { "Shield", "Attack", "Oxygen", "Recovery", "Breathing" };

    /// <summary>
    /// A player on a fresh save folder whose LocalData holds the given gold and a best depth of 42,
    /// one frame after MainScene loaded (MainManager has opened the main window).
    /// </summary>
    private static Player Fresh(int gold, string save = null)
    {
        // A folder that is passed in is reused as it is, so a restart sees what the last Player
        // saved.
        if (save == null)
        {
            save = NewSave();
            File.WriteAllText(Path.Combine(save, "LocalData.json"), "{ \"Depth\": 42, \"Gold\": " + gold + " }");
        }
        // No seed is given; these tests never reach a run.
        Player player = new Player(save, null);
        player.Start();
        player.Frames(1);
        return player;
    }

    private static Player OpenTree(int gold)
    {
        Player player = Fresh(gold);
        Click(player, MAIN + "/SelectionButton");
        Click(player, SELECTION + "/ButtonTable/TalentButton");
        return player;
    }

    private static bool Enabled(Player player, string path)
    {
        // Reads Button.interactable, so a button that is disabled reads false while still being
        // active in the scene.
        return player.Find(path).GetComponent<Button>().interactable;
    }

    private static JObject Saved(string name)
    {
        // A missing file throws here and fails the test.
        return JObject.Parse(File.ReadAllText(Path.Combine(Application.persistentDataPath, name + ".json")));
    }

    [Fact]
    public void StartOpensTheMainWindowWhoseImageBreathesAndPressesPlayTheKeySound()
    {
        TextWriter stdout = Console.Out;
        StringWriter output = new StringWriter();
        // Output is captured only while the Player starts, to catch the ads log, and the finally
        // block puts the console back even if the start throws.
        Console.SetOut(output);
        Player player;
        try
        {
            player = Fresh(0);
        }
        finally
        {
            Console.SetOut(stdout);
        }
        Assert.Contains("Unity Ads initialization complete.", output.ToString());

        Image image = player.Find(MAIN + "/StartGame").GetComponent<Image>();
        // The start image's alpha swings between 0 and 1 every 120 frames: near 0, then near 1,
        // then near 0 again.
        player.Frames(120);
        Assert.InRange(image.color.a, 0f, 0.05f);
        player.Frames(120);
        Assert.InRange(image.color.a, 0.95f, 1f);
        player.Frames(120);
        Assert.InRange(image.color.a, 0f, 0.05f);

        // No effect clip has played before any input.
        Assert.Null(SoundController.Instance.EfxSource.clip);
        // Any touch plays the key sound; Execute's reply is not checked here.
        player.Execute("touch 100 100");
        player.Frames(2);
        Assert.Equal("GT_Audio_UI_KeyInteraction", SoundController.Instance.EfxSource.clip.name);
        Assert.Equal("GT_Audio_UI_KeyInteraction", player.Find("speaker").GetComponent<AudioSource>().clip.name);
        // Audio entities are used up once they are played, so none are left in the group.
        Assert.Empty(Contexts.sharedInstance.game.GetGroup(GameMatcher.Audio).GetEntities());
    }

    [Fact]
    public void ClearDataDeletesTheSavesAndSelectionOpensOnTheClearedData()
    {
        Player player = Fresh(100);
        // A second save file so that the clear has more than one file to delete.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "LocalRoleData.json"), "{}");

        Click(player, MAIN + "/ClearDataButton");
        Assert.Empty(Directory.GetFiles(Application.persistentDataPath));

        Click(player, MAIN + "/SelectionButton");
        Assert.True(player.Find(SELECTION).activeSelf);
        // Selection reads the cleared data and shows 0 gold instead of 100.
        Assert.Equal("0", Text(player, SELECTION + "/InfoBox/Gold/Value"));
    }

    [Fact]
    public void RoleSelectionShowsTheRecordsAndPagesBetweenTheRoleAndTheUnknownCard()
    {
        Player player = Fresh(100);
        Click(player, MAIN + "/SelectionButton");

        Assert.Equal("42 <size=50>M</size>", Text(player, SELECTION + "/InfoBox/ScoreRecord/Value"));
        Assert.Equal("100", Text(player, SELECTION + "/InfoBox/Gold/Value"));
        Assert.Equal(new[] { "GT_Prefab_UI_NeodymiumRoleCard", "GT_Prefab_UI_UnknownRoleCard" },
            player.Find(SELECTION + "/SelectionBox/ScrollView/Viewport/Content").transform.Cast<Transform>().Select(t => t.gameObject.name));
        Assert.Equal("Neodymium", Text(player, SELECTION + "/SelectionBox/RoleName/Text"));
        // Nothing comes before the first card, so LastButton is disabled.
        Assert.False(Enabled(player, SELECTION + "/SelectionBox/LastButton"));
        Assert.True(Enabled(player, SELECTION + "/ButtonTable/PlayGame"));

        Click(player, SELECTION + "/SelectionBox/NextButton");
        Assert.Equal("???", Text(player, SELECTION + "/SelectionBox/RoleName/Text"));
        Assert.False(Enabled(player, SELECTION + "/ButtonTable/PlayGame"));
        // The unknown card is also the last one, so clicking Next is refused with a not-clickable
        // reply.
        Assert.StartsWith("not clickable", player.Execute("click " + SELECTION + "/SelectionBox/NextButton"));
        // The scroll view sits at its right end.
        Assert.Equal(1f, player.Find(SELECTION + "/SelectionBox/ScrollView").GetComponent<ScrollRect>().horizontalNormalizedPosition);

        Click(player, SELECTION + "/SelectionBox/LastButton");
        Assert.Equal("Neodymium", Text(player, SELECTION + "/SelectionBox/RoleName/Text"));
        Assert.True(Enabled(player, SELECTION + "/SelectionBox/NextButton"));
    }

    [Fact]
    public void TalentTreeShowsTheTalentsAndBuyingSpendsGoldAndSavesThePoints()
    {
        Player player = OpenTree(100);
        Assert.Equal("42 <size=50>M</size>", Text(player, TREE + "/InfoBox/ScoreRecord/Value"));
        Assert.Equal("100", Text(player, TREE + "/InfoBox/Gold/Value"));
        foreach (string talent in TALENTS)
        {
            // Each talent starts at 0 of 3 levels for 30 gold.
            Assert.Equal("0/3", Text(player, TREE + "/TalentTree/" + talent + "/Points"));
            Assert.Equal("30", Text(player, TREE + "/TalentTree/" + talent + "/Price"));
        }
        // Shield is the talent selected when the window opens.
        Assert.Equal("Shield", Text(player, TREE + "/TalentInfo/Name/Text"));

        Click(player, TREE + "/TalentTree/Attack");
        Assert.Equal("Each level adds 1 to the drill's attack.", Text(player, TREE + "/TalentInfo/Description"));
        Assert.True(Enabled(player, TREE + "/BuyButton"));
        // Buying Attack: gold goes from 100 to 70, Attack reaches 1/3, and the next level costs
        // 60.
        Click(player, TREE + "/BuyButton");
        Assert.Equal("70", Text(player, TREE + "/InfoBox/Gold/Value"));
        Assert.Equal("1/3", Text(player, TREE + "/TalentTree/Attack/Points"));
        Assert.Equal("60", Text(player, TREE + "/TalentTree/Attack/Price"));
        // Both save files are written at the moment of buying.
        Assert.Equal(70, (int)Saved("LocalData")["Gold"]);
        Assert.Equal(1, (int)Saved("LocalRoleData")["GT_Data_Role_Neodymium"]["TalentPoints"][1]["Points"]);

        Click(player, TREE + "/CloseWindowButton");
        Assert.False(player.Find(TREE).activeSelf);
        // Closing returns to the selection window, which shows the gold that was spent.
        Assert.Equal("70", Text(player, SELECTION + "/InfoBox/Gold/Value"));
    }

    [Fact]
    public void ConfigAssetsReadTheirJsonOnWakeAndSaveAndClearTheFilesTheyName()
    {
        Player player = Fresh(100);
        ReferenceCollector collector = ReferenceCollector.Instance;
        // Each brick and placement enum value has an entry in its config.
        Assert.Equal(Enum.GetValues(typeof(BricksEnum)).Length, collector.Get<BrickDataConfig>("BrickData").BrickData_Dict.Count);
        Assert.Equal(Enum.GetValues(typeof(PlacementsEnum)).Length, collector.Get<PlacementDataConfig>("PlacementData").PlacementData_Dict.Count);
        Assert.Contains("GT_Data_Item_FloatingCannon", collector.Get<DroneDataConfig>("DroneData").DroneData_Dict.Keys);
        Assert.Contains("GT_Data_Role_Neodymium", collector.Get<RoleDataConfig>("RoleData").RoleData_Dict.Keys);
        TalentDataConfig talents = collector.Get<TalentDataConfig>("TalentData");
        // Six talents: the five in TALENTS plus Awakening.
        Assert.Equal(6, talents.TalentData_Dict.Count);
        LocalDataConfig local = collector.Get<LocalDataConfig>("LocalData");
        Assert.Equal(100, local.LocalData.Gold);

        // Save writes Database/<Numbering>.json under dataPath; a Numbering leading out to the save
        // folder keeps the repository's data untouched.
        string database = Path.Combine(Application.dataPath, "AddressableResources", "Database");
        // Combining this relative path with the Database folder resolves to TalentCopy inside the
        // save folder.
        talents.Numbering = Path.GetRelativePath(database, Path.Combine(Application.persistentDataPath, "TalentCopy"));
        talents.Save();
        // The written file has one property per talent key, in the dictionary's order.
        Assert.Equal(talents.TalentData_Dict.Keys, Saved("TalentCopy").Properties().Select(p => p.Name));

        LocalRoleDataConfig roles = collector.Get<LocalRoleDataConfig>("LocalRoleData");
        // One role with only its Numbering set is enough for Save to write a key for it.
        roles.LocalRoleData_List = new List<RoleFormat> { new RoleFormat { Numbering = "GT_Data_Role_Neodymium" } };
        roles.Save();
        local.LocalData.Gold = 5;
        local.Save();
        Assert.Equal(5, (int)Saved("LocalData")["Gold"]);
        Assert.NotNull(Saved("LocalRoleData")["GT_Data_Role_Neodymium"]);
        local.Clear();
        roles.Clear();
        // Clearing removes LocalData.json and LocalRoleData.json and leaves other files, here
        // TalentCopy.json.
        Assert.Equal(new[] { "TalentCopy.json" }, Directory.GetFiles(Application.persistentDataPath).Select(Path.GetFileName));
        // Clear also resets the gold held in memory.
        Assert.Equal(0, local.LocalData.Gold);
    }

    [Fact]
    public void BuyingWithTooLittleGoldChangesNothing()
    {
        // Twenty gold is less than the 30 a Shield level costs, and Shield is selected when the
        // window opens.
        Player player = OpenTree(20);
        string before = File.ReadAllText(Path.Combine(Application.persistentDataPath, "LocalData.json"));
        Click(player, TREE + "/BuyButton");

        Assert.Equal("20", Text(player, TREE + "/InfoBox/Gold/Value"));
        Assert.Equal("0/3", Text(player, TREE + "/TalentTree/Shield/Points"));
        // LocalData is left unchanged, and LocalRoleData is never created.
        Assert.Equal(before, File.ReadAllText(Path.Combine(Application.persistentDataPath, "LocalData.json")));
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "LocalRoleData.json")));
    }

    [Fact]
    public void TheAwakeTalentUnlocksOnlyOnceEveryLevelIsBoughtAndStaysBoughtAfterARestart()
    {
        // A thousand gold covers everything: each talent costs 30 + 60 + 90 = 180, five of them
        // make 900, and Awakening's 100 takes the rest, ending at 0.
        Player player = OpenTree(1000);
        foreach (string talent in TALENTS)
        {
            Click(player, TREE + "/TalentTree/" + talent);
            for (int level = 0; level < 3; level++)
            {
                Click(player, TREE + "/TalentTree/Awakening");
                // While any level is missing, the Awakening node shows a fixed text in place of
                // its points and cannot be bought.
                Assert.Equal("添加未达成！", Text(player, TREE + "/TalentTree/Awakening/Points"));
                Assert.False(Enabled(player, TREE + "/BuyButton"));
                // The talent is selected again before buying, because clicking Awakening moved the
                // selection.
                Click(player, TREE + "/TalentTree/" + talent);
                Click(player, TREE + "/BuyButton");
            }
            // A talent with all levels bought shows a fixed text in place of its points and cannot
            // be bought again.
            Assert.Equal("已完成!", Text(player, TREE + "/TalentTree/" + talent + "/Points"));
            Assert.False(Enabled(player, TREE + "/BuyButton"));
        }
        Assert.Equal("0/1", Text(player, TREE + "/TalentTree/Awakening/Points"));
        Assert.Equal("100", Text(player, TREE + "/TalentTree/Awakening/Price"));

        Click(player, TREE + "/TalentTree/Awakening");
        Click(player, TREE + "/BuyButton");
        Assert.Equal("0", Text(player, TREE + "/InfoBox/Gold/Value"));
        Assert.Equal(1, (int)Saved("LocalRoleData")["GT_Data_Role_Neodymium"]["Awake"]["Points"]);

        // A new Player on the same folder keeps the saves as they are, since no LocalData is
        // written; the gold argument goes unused here.
        player = Fresh(0, Application.persistentDataPath);
        Click(player, MAIN + "/SelectionButton");
        Click(player, SELECTION + "/ButtonTable/TalentButton");
        Assert.Equal("已完成!", Text(player, TREE + "/TalentTree/Awakening/Points"));
        // The Awakening icon switches to its bought sprite.
        Assert.Equal("GT_Sprite_Talent_Awakening_00000001",
            player.Find(TREE + "/TalentTree/Awakening/Icon").GetComponent<Image>().sprite.name);
    }
}
