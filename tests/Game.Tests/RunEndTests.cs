/*
 * Drives whole runs through the Player's text commands (click, enter, hit, place, touch, drag,
 * slide, release) and frame steps, then checks entities in the shared Entitas game context, UI
 * texts found by hierarchy path, the sound controller and the LocalData.json in the save folder.
 * Run starts each game from the main menu, and Reach, FallOut and Log wrap the commands that move
 * the role down a floor, end the run and capture console output. Contexts.sharedInstance and
 * Application.persistentDataPath are read as the current Player's state, so each test builds its
 * own Player before reading them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// The end of a run as a user plays it from the Player: monsters and the drone, the settings popup,
/// game over with its settlement window and revival, and the rewarded ad button.
/// </summary>
public class RunEndTests
{
    private const string HUD = "Canvas/GT_Prefab_UI_GameWindow";
    private const string SETUP = "Canvas/GT_Prefab_UI_SetUpWindow/ButtonTable";
    private const string END = "Canvas/GT_Prefab_UI_SettlementWindow";
    private const string REVIVE = END + "/ScoreCalculation/ResurrectionButton";

    /// <summary>
    /// Read on each use, so it always gives the context of whichever Player was started last.
    /// </summary>
    private static GameContext Game => Contexts.sharedInstance.game;

    /// <summary>
    /// A run started from the menu with the given seed, on a fresh save folder (or the given one)
    /// holding the given LocalData.json (if any) and, with awake, the role's awake talent bought
    /// (so the drone flies).
    /// </summary>
    private static Player Run(int seed, string localData = null, bool awake = false, string save = null)
    {
        save = save ?? NewSave();
        if (localData != null)
        {
            // Written before the Player starts, so the run begins with this depth record, gold and
            // settings.
            File.WriteAllText(Path.Combine(save, "LocalData.json"), localData);
        }
        Player player = new Player(save, seed);
        player.Start();
        if (awake)
        {
            // Copies the shipped RoleData.json with one awake point given to the Neodymium role
            // and saves it as that save's LocalRoleData.json before the menu clicks start the run.
            JObject roles = JObject.Parse(File.ReadAllText(Path.Combine(Application.dataPath, "AddressableResources", "Database", "RoleData.json")));
            roles["GT_Data_Role_Neodymium"]["Awake"]["Points"] = 1;
            File.WriteAllText(Path.Combine(save, "LocalRoleData.json"), roles.ToString());
        }
        // Play.Click asserts an empty reply, which needs the button active and interactable, so
        // frames run before each click.
        player.Frames(2);
        Click(player, "Canvas/GT_Prefab_UI_MainWindow/SelectionButton");
        Click(player, "Canvas/GT_Prefab_UI_SelectionWindow/ButtonTable/PlayGame");
        player.Frames(2);
        return player;
    }

    private static GameEntity[] All(int component)
    {
        // Returns an array of the entities that hold the component at this moment; entities added
        // or removed later do not change it.
        return Game.GetGroup(Entitas.Matcher<GameEntity>.AllOf(component)).GetEntities();
    }

    private static Vector3 At(GameEntity entity)
    {
        return entity.view.GameObject.transform.position;
    }

    private static JObject Saved()
    {
        return JObject.Parse(File.ReadAllText(Path.Combine(Application.persistentDataPath, "LocalData.json")));
    }

    /// <summary>Reaches the next floor down (adds 5 to the distance).</summary>
    private static void Reach(Player player, int floor)
    {
        // Sorted from the highest y down, so index 0 is the floor nearest the top of the board and
        // index 1 the one below it.
        GameEntity[] floors = All(GameComponentsLookup.Floor).OrderByDescending(f => At(f).y).ToArray();
        player.Execute("enter " + Id(floors[floor]) + " " + Id(Game.controllableEntity));
    }

    /// <summary>What the action writes to standard output (Debug.Log, the Ads stand-in's calls).</summary>
    private static string Log(Action action)
    {
        // Console output is swapped for a StringWriter and put back in finally, so a failing
        // action cannot leave later output redirected.
        TextWriter stdout = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(stdout);
        }
        return output.ToString();
    }

    private static void FallOut(Player player)
    {
        // Moves the role to x 2.5, y 50 and runs two frames; the tests expect the run to be over
        // and the settlement window shown after this.
        player.Execute("place " + Id(Game.controllableEntity) + " 2.5 50");
        player.Frames(2);
    }

    [Fact]
    public void MonstersIdleWalkFireAndPatrolAndTheDronesBulletsHurtThem()
    {
        Player player = Run(4, awake: true);
        GameEntity role = Game.controllableEntity;
        GameEntity ranged = All(GameComponentsLookup.RangedMonster).Single();
        GameEntity flying = All(GameComponentsLookup.FlyingMonster).OrderBy(m => At(m).y).First();
        List<float> patrol = new List<float>();
        // Selects the bullets whose creator is the given entity, so the drone's shots (created by
        // the role) are counted apart from the ranged monster's.
        Func<GameEntity, GameEntity[]> shots = creator => All(GameComponentsLookup.Bullet).Where(b => b.bullet.Creator == creator).ToArray();
        Action<int> frames = count =>
        {
            for (int i = 0; i < count; i++)
            {
                player.Frames(1);
                patrol.Add(At(flying).x);
            }
        };

        // The drone fires one bullet straight down from each of its points, then again every 0.5 s.
        Transform drone = Game.droneEntity.view.Transform;
        // One bullet starts at each child point of the drone, in the order of its children.
        Assert.Equal(drone.Cast<Transform>().Select(point => point.position), shots(role).Select(At));
        Assert.All(shots(role), b => Assert.Equal(new Vector2(0, -6), b.colliderDetection.Rigidbody2D.velocity));
        frames(29);
        // The drone has two points, so each volley adds two bullets; at 60 frames a second the
        // next volley comes on the 30th frame, 0.5 s after the first.
        Assert.Equal(2, shots(role).Length);
        frames(1);
        Assert.Equal(4, shots(role).Length);

        // The ranged monster idles, then fires a fan of three bullets up at +10, 0 and -10 degrees...
        float x = At(ranged).x;
        // Starts at 30 because 30 frames have already run; idle counts frames since the run began.
        int idle = 30;
        for (; idle < 300 && shots(ranged).Length == 0; idle++)
        {
            // While idle the monster never moves from its starting x.
            Assert.Equal(x, At(ranged).x);
            frames(1);
        }
        // The first volley comes no sooner than one second into the run and before the 300-frame
        // limit.
        Assert.InRange(idle, 60, 299);
        // Sorted by x, so fan[0] is the bullet angled +10 degrees, whose x velocity is the most
        // negative.
        Vector2[] fan = shots(ranged).Select(b => b.colliderDetection.Rigidbody2D.velocity).OrderBy(v => v.x).ToArray();
        Assert.All(shots(ranged), b => Assert.Equal(x, At(b).x));
        Assert.Equal(3, fan.Length);
        for (int i = 0; i < 3; i++)
        {
            // For i = 0, 1, 2 the angle is +10, 0 and -10 degrees; each bullet moves at speed 4,
            // e.g. +10 degrees gives about (-0.695, 3.939).
            double angle = (1 - i) * 10 * Math.PI / 180;
            Assert.Equal(-4 * Math.Sin(angle), fan[i].x, 4);
            Assert.Equal(4 * Math.Cos(angle), fan[i].y, 4);
        }
        // The attack animation trigger and the shooting sound are checked one frame after the
        // bullets appear.
        frames(1);
        Animator animator = ranged.view.GameObject.transform.Find("Sprite").GetComponent<Animator>();
        Assert.True(animator.GetTrigger("Attack"));
        Assert.Equal("GT_Audio_Item_BulletShooting", SoundController.Instance.EfxSource.clip.name);
        // ...and walks.
        frames(60);
        Assert.True(animator.GetBool("Move"));
        Assert.True(At(ranged).x < x - 0.5f);

        // The flying monster patrols at 1.5 a second from one edge of the board (0 to 5) to the other.
        frames(720 - patrol.Count);
        // Every frame moves the monster 1.5 / 60 = 0.025 along x, in either direction.
        Assert.All(patrol.Skip(1).Zip(patrol, (b, a) => Math.Abs(b - a)), d => Assert.Equal(1.5 / 60, d, 4));
        // Crossing the 5-wide board takes about 200 frames, so the later samples must touch the
        // right edge.
        Assert.InRange(patrol.Skip(300).Max(), 5f, 5.05f);
        Assert.InRange(patrol.Min(), -0.05f, 0f);

        // The role's bullets take a tenth of its attack; killing a monster pays its attack as gold.
        string bullet = Id(shots(role).First());
        player.Execute("enter " + bullet + " " + Id(flying));
        player.Frames(1);
        // One hit takes the flying monster's health to 1.9.
        Assert.Equal(1.9f, flying.attribute.HealthValue.Value, 4);
        Assert.True(flying.view.GameObject.transform.Find("Sprite").GetComponent<Animator>().GetTrigger("Injuried"));
        // Sends hits until the monster is disabled, giving up after 21 more, without running
        // frames in between.
        for (int hits = 1; hits < 22 && flying.isEnabled; hits++)
        {
            player.Execute("enter " + bullet + " " + Id(flying));
        }
        Assert.False(flying.isEnabled);
        player.Frames(1);
        // The kill shows 2 gold on the HUD one frame later.
        Assert.Equal("2", Text(player, HUD + "/Scoreboard/Gold/Value"));
        Assert.Equal("GT_Audio_Environment_KillMonsters", SoundController.Instance.EfxSource.clip.name);
    }

    [Fact]
    public void SettingsPauseTheRunSaveTheVolumesAndVibrationAndContinueOrGoBackToTheMenu()
    {
        // Depth and Gold are given so the check after the sliders can show that saving the
        // settings keeps them.
        Player player = Run(4, "{ \"Depth\": 42, \"Gold\": 100 }");
        string oxygen = HUD + "/Scoreboard/RoleAttributeBar/OxygenBar/HahdleScope/Value";
        Click(player, HUD + "/SetUpButton");
        Assert.True(player.Find(SETUP).activeInHierarchy);
        // Opening the settings popup pauses time and turns off input.
        Assert.Equal(0, Time.timeScale);
        Assert.False(Game.isInput);
        string before = Text(player, oxygen);
        Vector3 role = At(Game.controllableEntity);
        // Touches and drags during the pause reach nothing: after 30 frames neither the oxygen
        // text nor the role's position has changed.
        player.Execute("touch 540 960");
        player.Execute("drag 700 960");
        player.Frames(30);
        player.Execute("release");
        Assert.Equal(before, Text(player, oxygen));
        Assert.Equal(role, At(Game.controllableEntity));

        // The sliders take 7, 3 and 1; the volumes are a tenth of the slider values, so 7 gives
        // 0.7 and 3 gives 0.3.
        player.Execute("slide " + SETUP + "/SetVolumeOfSound/Slider 7");
        player.Execute("slide " + SETUP + "/SetSoundEffects/Slider 3");
        player.Execute("slide " + SETUP + "/SetVibration/Slider 1");
        Assert.Equal("7", Text(player, SETUP + "/SetVolumeOfSound/Slider/Value"));
        Assert.Equal("3", Text(player, SETUP + "/SetSoundEffects/Slider/Value"));
        Assert.Equal(0.7f, SoundController.Instance.MusicSource.volume, 5);
        Assert.Equal(0.3f, SoundController.Instance.EfxSource.volume, 5);
        JObject saved = Saved();
        // The saved file holds the three settings next to the untouched Depth and Gold.
        Assert.Equal(new[] { 7f, 3f, 1f, 42f, 100f }, new[] { "MusicVolume", "SoundVolume", "Vibration", "Depth", "Gold" }.Select(key => (float)saved[key]));

        Click(player, SETUP + "/ContinueGame");
        Assert.False(player.Find("Canvas/GT_Prefab_UI_SetUpWindow").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.isInput);
        player.Frames(30);
        // With time running again, 30 frames lower the oxygen shown.
        Assert.NotEqual(before, Text(player, oxygen));

        Click(player, HUD + "/SetUpButton");
        Click(player, SETUP + "/BackToTheMenu");
        // Going back to the menu disables the GameManager and removes the view entities at once;
        // the GameManager object is gone after two more frames.
        Assert.False(GameManager.Instance.enabled);
        Assert.Empty(All(GameComponentsLookup.View));
        player.Frames(2);
        Assert.Null(player.Find("GameManager"));
        Assert.True(player.Find("Canvas/GT_Prefab_UI_MainWindow").activeSelf);
        Assert.Equal(1, Time.timeScale);

        // A later game reads the saved settings back when the popup opens.
        player = Run(4, save: Application.persistentDataPath);
        Click(player, HUD + "/SetUpButton");
        Assert.Equal(new[] { 7f, 3f, 1f }, new[] { "SetVolumeOfSound", "SetSoundEffects", "SetVibration" }
            .Select(name => player.Find(SETUP + "/" + name + "/Slider").GetComponent<Slider>().value));
        Assert.Equal("7", Text(player, SETUP + "/SetVolumeOfSound/Slider/Value"));
        Assert.Equal("3", Text(player, SETUP + "/SetSoundEffects/Slider/Value"));
        Assert.Equal(0.7f, SoundController.Instance.MusicSource.volume, 5);
        Assert.Equal(0.3f, SoundController.Instance.EfxSource.volume, 5);
    }

    [Fact]
    public void GameOverRemovesTheItemsAndTheSettlementShowsAndSavesTheRunThenAgainOrBack()
    {
        Player player = Run(4, "{ \"Depth\": 3, \"Gold\": 100 }", awake: true);
        // Reaching the floor below the top sets the distance to 5.
        Reach(player, 0);
        string brick = Id(All(GameComponentsLookup.GoldBrick).First());
        for (int stomp = 0; stomp < 3; stomp++)
        {
            // Three stomps on one gold brick; the settlement below shows 5 gold from this run.
            player.Execute("hit " + Id(Game.controllableEntity) + " " + brick + " 1");
        }
        player.Frames(1);
        GameObject role = Game.controllableEntity.view.GameObject;
        FallOut(player);

        // Uses Unity's object-to-bool check, which is false once the role's GameObject has been
        // destroyed.
        Assert.False(role);
        Assert.All(new[] { Game.drillEntity, Game.shieldEntity, Game.droneEntity }, Assert.Null);
        Assert.True(player.Find(END).activeSelf);
        Assert.Equal("5 <size=80>M</size>", Text(player, END + "/ScoreCalculation/Fraction"));
        // 5 is greater than the saved depth of 3, so the record badge shows and the save gets
        // Depth 5 and Gold 100 + 5 = 105.
        Assert.True(player.Find(END + "/ScoreCalculation/Fraction/NewRecord").activeSelf);
        Assert.Equal("5", Text(player, END + "/ScoreCalculation/Gold/Value"));
        Assert.Equal(5, (int)Saved()["Depth"]);
        Assert.Equal(105, (int)Saved()["Gold"]);

        Click(player, END + "/ButtonTable/Again");
        player.Frames(2);
        Assert.Null(player.Find(END));
        Assert.Equal(5, All(GameComponentsLookup.Floor).Length);
        // Again starts a fresh run: the window is gone, five floors are built and the HUD depth is
        // back to 0.
        Assert.Equal("0 <size=60>M</size>", Text(player, HUD + "/Scoreboard/Depth/Value"));

        // 100 oxygen at 1 a second (the shield stays whole) runs out after 100 s.
        int frames = 0;
        // Oxygen of 100 lost at 1 a second should run out after 6000 frames; the range allows for
        // a few frames either way, and the loop stops at 7000.
        for (; frames < 7000 && Game.controllableEntity != null; frames++)
        {
            player.Frames(1);
        }
        Assert.InRange(frames, 5990, 6010);
        player.Frames(1);
        Assert.Equal("GT_Audio_Role_Suffocate", SoundController.Instance.EfxSource.clip.name);
        Assert.True(player.Find(END).activeSelf);
        // This run reached 0 against a saved 5, so no record badge.
        Assert.False(player.Find(END + "/ScoreCalculation/Fraction/NewRecord").activeSelf);

        Click(player, END + "/ButtonTable/BackToTheMenu");
        player.Frames(2);
        Assert.Null(player.Find("GameManager"));
        Assert.Empty(All(GameComponentsLookup.View));
        Assert.True(player.Find("Canvas/GT_Prefab_UI_MainWindow").activeSelf);
        // Time runs at normal speed again back in the menu.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ResurrectionShowsAnAdRevivesTheRoleAndClosesTheWindowAtMostTwice()
    {
        Player player = Run(4, awake: true);
        for (int revival = 0; revival < 2; revival++)
        {
            FallOut(player);
            // Each revival shows a rewarded ad and brings the role back at x 2.5, where FallOut
            // left it, with its drill, shield and drone.
            string log = Log(() => Click(player, REVIVE));
            Assert.Contains("Advertisement.Show(Rewarded_Android)", log);
            Assert.False(player.Find(END).activeSelf);
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(2.5f, At(Game.controllableEntity).x);
            Assert.All(new[] { Game.drillEntity, Game.shieldEntity, Game.droneEntity }, Assert.NotNull);
            player.Frames(1);
        }
        FallOut(player);
        Assert.True(player.Find(END).activeSelf);
        // After two revivals a third game over leaves the revive button unclickable, and the
        // Player's reply says so.
        Assert.StartsWith("not clickable", player.Execute("click " + REVIVE));
    }

    [Fact]
    public void RewardedAdsButtonStaysDisabledUntilItsAdLoadsShowsItOnAClickAndLoadsTheNext()
    {
        Player player = new Player(NewSave(), null);
        player.Start();
        GameObject go = new GameObject("AdButton");
        // Kept inactive until the private _showAdButton field is set by reflection, so the
        // component has its button when it is enabled.
        go.SetActive(false);
        Button button = go.AddComponent<Button>();
        RewardedAdsButton ads = go.AddComponent<RewardedAdsButton>();
        typeof(RewardedAdsButton).GetField("_showAdButton", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ads, button);
        go.SetActive(true);
        // The button stays disabled until the first frame has loaded an ad.
        Assert.False(button.interactable);

        string log = Log(() => player.Frames(1));
        Assert.Contains("Advertisement.Load(Rewarded_Android)", log);
        Assert.True(button.interactable);

        // A click after the next ad has loaded shows one ad too.
        for (int click = 0; click < 2; click++)
        {
            log = Log(() => Click(player, "AdButton"));
            // Each click shows the ad, gets the completion, loads the next ad and reports it
            // loaded, in that order, leaving the button usable for the next click.
            Assert.Equal(new[] { "Advertisement.Show(Rewarded_Android)", "Unity Ads Rewarded Ad Completed", "Advertisement.Load(Rewarded_Android)", "Ad Loaded: Rewarded_Android" },
                log.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(line => line.Trim()));
            Assert.True(button.interactable);
        }
    }

    [Fact]
    public void ANewRecordNeedsAStrictlyGreaterDistanceEachTimeTheSettlementOpens()
    {
        Player player = Run(4, "{ \"Depth\": 5, \"Gold\": 100 }");
        Reach(player, 0);
        FallOut(player);
        Assert.Equal("5 <size=80>M</size>", Text(player, END + "/ScoreCalculation/Fraction"));
        // Reaching 5 only equals the saved depth of 5, so there is no record and neither Depth nor
        // Gold changes.
        Assert.False(player.Find(END + "/ScoreCalculation/Fraction/NewRecord").activeSelf);
        Assert.Equal(5, (int)Saved()["Depth"]);
        Assert.Equal(100, (int)Saved()["Gold"]);

        Click(player, REVIVE);
        // After the revive the role goes one floor lower, bringing the distance to 10, which beats
        // 5 and is saved.
        Reach(player, 1);
        FallOut(player);
        Assert.Equal("10 <size=80>M</size>", Text(player, END + "/ScoreCalculation/Fraction"));
        Assert.True(player.Find(END + "/ScoreCalculation/Fraction/NewRecord").activeSelf);
        Assert.Equal(10, (int)Saved()["Depth"]);
    }
}
