/*
 * Drives whole game runs through a Player and checks the shared game context and the scene objects
 * after each step. Run writes the requested saves into a new folder, starts the Player on seed 8
 * and clicks through to Play. The tests then step frames and feed touch, drag, enter, hit and
 * place commands through Do, Enter and Hit, and each of these asserts that the command got no
 * reply text. Floors, First and Pooled read entities from Contexts.sharedInstance.game, so every
 * check looks at the context the run has just filled. Console output is redirected for each test
 * so that logged calls such as the vibration can be asserted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BLL;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// A run as a user plays it from the Player: the start of GameScene, each frame's rules, steering,
/// landing on bricks, hazards and reaching floors.
/// </summary>
public class RunTests : IDisposable
{
    /// <summary>
    /// Path prefix of the scoreboard inside the game window; the oxygen bar, the shield icons and
    /// the gold and depth texts are all found under it.
    /// </summary>
    private const string HUD = "Canvas/GT_Prefab_UI_GameWindow/Scoreboard/";
    /// <summary>
    /// Talent node names in the order Talents writes their points, which is also the order of the
    /// saved TalentPoints array.
    /// </summary>
    private static readonly string[] TALENTS = { "Shield", "Attack", "Oxygen", "Recovery", "Breathing" };
    /// <summary>
    /// Field initialisers run before the constructor body, so this keeps the writer that was in
    /// place before the redirect, and Dispose can put it back.
    /// </summary>
    private readonly TextWriter mStdout = Console.Out;
    private readonly StringWriter mOutput = new StringWriter();

    /// <summary>Each test's standard output (Debug.Log, Handheld.Vibrate) is kept in mOutput.</summary>
    public RunTests() => Console.SetOut(mOutput);

    /// <summary>
    /// xUnit makes a new instance for each test and disposes it afterwards, so each test starts
    /// with a fresh mOutput and the console is restored even when the test fails.
    /// </summary>
    public void Dispose() => Console.SetOut(mStdout);

    /// <summary>
    /// Read on every use, so each access sees what the shared context holds at that moment.
    /// </summary>
    private static GameContext Game => Contexts.sharedInstance.game;

    /// <summary>
    /// Becomes null once the role has died, which the out-of-bounds check depends on.
    /// </summary>
    private static GameEntity Role => Game.controllableEntity;

    /// <summary>
    /// A run on seed 8 (its first floors hold every kind of brick and placement) from a fresh save
    /// folder holding the given saves, two frames after Play.
    /// </summary>
    private static Player Run(string roleData = null, string localData = null)
    {
        string save = NewSave();
        // A null argument writes no file at all, so the game starts from its own defaults rather
        // than from an empty save.
        foreach ((string name, string text) in new[] { ("LocalRoleData", roleData), ("LocalData", localData) }.Where(f => f.Item2 != null))
        {
            File.WriteAllText(Path.Combine(save, name + ".json"), text);
        }
        Player player = new Player(save, 8);
        // The first frame opens the main window; the two clicks then reach the run, and the last
        // frame lets the run's first frame pass.
        player.Start();
        Do(player, "frames 1", "click Canvas/GT_Prefab_UI_MainWindow/SelectionButton",
            "click Canvas/GT_Prefab_UI_SelectionWindow/ButtonTable/PlayGame", "frames 1");
        return player;
    }

    /// <summary>LocalRoleData.json with the awake points and the points of each talent in node order.</summary>
    private static string Talents(int awake, params int[] points) =>
        "{ \"GT_Data_Role_Neodymium\": { \"Numbering\": \"GT_Data_Role_Neodymium\", \"Awake\": { \"Numbering\": "
            + "\"GT_Data_Talent_Awakening\", \"Points\": " + awake + " }, \"TalentPoints\": [ " + string.Join(", ", TALENTS.Select(
            (name, i) => "{ \"Numbering\": \"GT_Data_Talent_" + name + "\", \"Points\": " + points[i] + " }")) + " ] } }";

    /// <summary>
    /// LINQ First throws when no entity matches, so a missing kind fails the test instead of giving
    /// null.
    /// </summary>
    private static GameEntity First(Func<GameEntity, bool> kind) => Game.GetGroup(GameMatcher.Attribute).GetEntities().First(kind);

    /// <summary>
    /// Sorted from highest to lowest, so index 0 is the top floor and index 4 the bottom one of the
    /// five.
    /// </summary>
    private static GameEntity[] Floors() => Game.GetGroup(GameMatcher.Floor).GetEntities().OrderByDescending(f => f.view.Transform.position.y).ToArray();

    /// <summary>
    /// A floor component holds ids, not entities; this turns an id back into its entity.
    /// </summary>
    private static GameEntity Pooled(int id) => Game.viewContainer.EntityPool[id];

    /// <summary>
    /// Gives one flag per child of ShieldBar, in child order; a run with shield 3 shows the first
    /// three lit out of six.
    /// </summary>
    private static bool[] ShieldIcons(Player player) =>
        player.Find(HUD + "RoleAttributeBar/ShieldBar").transform.Cast<Transform>().Select(t => t.gameObject.activeSelf).ToArray();

    /// <summary>Runs a frame and gives the clips of the one-shot speakers playing then.</summary>
    private static string[] Sounds(Player player)
    {
        // The frame runs before the lookup so that the clips started by the last command are
        // playing when they are read.
        player.Frames(1);
        // Only sources on objects named speaker are read; any other AudioSource is left out.
        return UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>()
            .Where(s => s.gameObject.name == "speaker").Select(s => s.clip.name).ToArray();
    }

    /// <summary>Carries out each command, each followed by one frame.</summary>
    private static void Do(Player player, params string[] lines)
    {
        foreach (string line in lines)
        {
            // Any reply text from Execute, such as a report that a button is not clickable, fails
            // the test at that command.
            Assert.Equal("", player.Execute(line));
            player.Frames(1);
        }
    }

    /// <summary>
    /// The command names the trigger first and the role second, the reverse of the order Hit uses.
    /// </summary>
    private static void Enter(Player player, GameEntity trigger) => Assert.Equal("", player.Execute("enter " + Id(trigger) + " " + Id(Role)));

    /// <summary>The role lands on (normal 1), touches from below (-1) or from the side (0) the entity.</summary>
    private static void Hit(Player player, GameEntity other, int normal = 1) =>
        Assert.Equal("", player.Execute("hit " + Id(Role) + " " + Id(other) + " " + normal));

    [Fact]
    public void PlayStartsARunWithTheHudTheBoardFiveFloorsAndTheRoleWithItsTalentsDrillShieldAndDrone()
    {
        // One Awakening point, two Shield points and one point in each of the others: the shield
        // maximum reaches 5, against the 3 the role has in the runs below that use no talents.
        Player player = Run(Talents(1, 2, 1, 1, 1, 1));
        Assert.True(player.Find("Canvas/GT_Prefab_UI_GameWindow").activeSelf);
        Assert.Equal("GT_Sprite_Role_NeodymiumIcon", player.Find(HUD + "RoleAttributeBar/RoleIcon").GetComponent<Image>().sprite.name);
        // Five icons are lit for shield 5, and the sixth child stays hidden.
        Assert.Equal(new[] { true, true, true, true, true, false }, ShieldIcons(player));
        Assert.NotNull(player.Find("Views/GT_Prefab_Environment_GameBoardPreset/Backdrop"));

        GameEntity[] floors = Floors();
        // Floors sit 4 units apart from -12 down; the values are rounded because the board has
        // already risen for two frames.
        Assert.Equal(new[] { -12f, -16f, -20f, -24f, -28f }, floors.Select(f => Mathf.Round(f.view.Transform.position.y)));
        // depth.Floor counts the floors made so far, which is five at the start.
        Assert.Equal(5, Game.depth.Floor);
        Assert.All(floors, f => Assert.Equal(6, f.floor.Bricks.Count));
        // The 30 bricks of the five floors must show more than three distinct brick names.
        Assert.True(floors.SelectMany(f => f.floor.Bricks).Select(id => Pooled(id).information.Name).Distinct().Count() > 3);

        Assert.Equal(new Vector3(2.5f, -7.258f, 0), Role.view.Transform.position);
        AttributeComponent attribute = Role.attribute;
        // The maximums are shield 5, attack 2, oxygen 120, recovery 2.5 and consumption 0.9, each
        // rounded to three places to absorb float error.
        Assert.Equal(new[] { 5f, 2f, 120f, 2.5f, 0.9f }, new[] { attribute.ShieldValue, attribute.AttackPower, attribute.OxygenValue,
            attribute.ShieldRecovery, attribute.OxygenConsumption }.Select(n => (float)Math.Round(n.MaxValue, 3)));
        // The drill, shield and drone are parented to the role so that they move with it; the
        // drone is there only because Awakening has a point.
        Assert.Same(Role.view.Transform, Game.drillEntity.view.Transform.parent);
        Assert.Same(Role.view.Transform, Game.shieldEntity.view.Transform.parent);
        Assert.Same(Role.view.Transform, Game.droneEntity.view.Transform.parent);
    }

    [Fact]
    public void EveryTwentiethFloorIsAllOxygenBricksAndOtherFloorsLeaveAWayThrough()
    {
        Run();
        foreach (GameEntity floor in Floors())
        {
            List<GameEntity> bricks = floor.floor.Bricks.Select(Pooled).ToList();
            List<GameEntity> placements = floor.floor.Placements.Select(Pooled).ToList();
            // Each brick and each placement adds its table pass value, and the sum for a floor
            // must stay within 0 to 5.
            int pass = bricks.Sum(b => Config.BRICK_PASS_VALUE[Enum.Parse<BricksEnum>(b.information.Name)])
                + placements.Sum(p => Config.PLACEMENT_PASS_VALUE[Enum.Parse<PlacementsEnum>(p.information.Name)]);
            Assert.InRange(pass, 0, 5);
            // Where a slot has no brick, its placement must be Null as well.
            Assert.All(Enumerable.Range(0, 6).Where(i => bricks[i].information.Name == "Null"), i => Assert.Equal("Null", placements[i].information.Name));
        }

        GameEntity[] before = Floors();
        // Setting the depth to floor 19 makes the next floor created the twentieth.
        Game.ReplaceDepth(19, 0);
        new CreateGameBoardBLL().CreateBottomFloor();
        // The only floor not seen before is the one just created.
        GameEntity twentieth = Floors().Except(before).Single();
        Assert.Equal(20, Game.depth.Floor);
        // New bottom floors are placed at x 0.2 and y -20.
        Assert.Equal(new Vector3(0.2f, -20, 0), twentieth.view.Transform.position);
        Assert.All(twentieth.floor.Bricks, id => Assert.True(Pooled(id).isOxygenBrick));
        Assert.All(twentieth.floor.Placements, id => Assert.Equal("Null", Pooled(id).information.Name));
    }

    [Fact]
    public void EachFrameTheBoardRisesOxygenDrainsTheShieldRecoversFloorsRenewAndTheRoleDiesOutOfBounds()
    {
        // No saves are written, so oxygen drains at 1 per second and the shield recovers in 3
        // seconds.
        Player player = Run();
        Slider bar = player.Find(HUD + "RoleAttributeBar/OxygenBar").GetComponent<Slider>();
        GameEntity top = Floors()[0];
        Material backdrop = Game.backdrop.BackgroundMaterial, wall = Game.backdrop.WallMaterials[1];
        float y = top.view.Transform.position.y, oxygen = Role.attribute.OxygenValue.Value;
        float offset = backdrop.GetTextureOffset(1).y, wallOffset = wall.GetTextureOffset(1).y;
        // Sixty frames make one second here: in that time the board rises 1 unit, the backdrop
        // offset falls 0.05, the wall offset falls 0.04 and oxygen drops by 1.
        player.Frames(60);
        Assert.Equal(y + 1, top.view.Transform.position.y, 3);
        Assert.Equal(offset - 0.05f, backdrop.GetTextureOffset(1).y, 4);
        Assert.Equal(wallOffset - 0.04f, wall.GetTextureOffset(1).y, 4);
        Assert.Equal(oxygen - 1, Role.attribute.OxygenValue.Value, 2);
        // The bar shows the oxygen fraction, and its label shows the value rounded to two places.
        Assert.Equal(Role.attribute.OxygenValue.Percent(), bar.value);
        Assert.Equal(Math.Round(Role.attribute.OxygenValue.Value, 2).ToString(), Text(player, HUD + "RoleAttributeBar/OxygenBar/HahdleScope/Value"));

        // The falling speed grows with the distance: ln(5 + 1) / e + 1.
        Enter(player, top);
        player.Frames(1);
        // ln 6 is about 1.792, and dividing by e (about 2.718) gives 0.659, so the speed is about
        // 1.659 units per second.
        float speed = Mathf.Log(6) / Mathf.Exp(1) + 1;
        Assert.Equal(speed, Game.falling.Speed, 4);
        y = top.view.Transform.position.y;
        player.Frames(60);
        // Over 60 frames the top floor rises by exactly one speed.
        Assert.Equal(y + speed, top.view.Transform.position.y, 3);

        // A spikeweed takes a shield point; it comes back after ShieldRecovery (3) seconds.
        Hit(player, First(e => e.isSpikeweed));
        // The shield maximum is 3 with no talents, so one hit leaves 2.
        Assert.Equal(2, Role.attribute.ShieldValue.Value);
        // Recovery takes 3 × 60 = 180 frames: the shield is still 2 after 175 frames and back to 3
        // by 185.
        player.Frames(175);
        Assert.Equal(2, Role.attribute.ShieldValue.Value);
        player.Frames(10);
        Assert.Equal(3, Role.attribute.ShieldValue.Value);
        Assert.Equal(new[] { true, true, true, false, false, false }, ShieldIcons(player));

        // The top floor leaves the top: its bricks go and a new floor 6 is made at the bottom.
        List<int> bricks = top.floor.Bricks.ToList();
        // Steps one frame at a time until the top floor's entity is disabled, with a cap of 600
        // frames so that a stuck board fails the test instead of looping.
        for (int frame = 0; frame < 600 && top.isEnabled; frame++)
        {
            player.Frames(1);
        }
        // The floor count stays at five while depth.Floor moves on to 6.
        Assert.Equal(5, Floors().Length);
        Assert.Equal(6, Game.depth.Floor);
        // The bricks of the floor that left are gone only after one more frame.
        player.Frames(1);
        Assert.All(bricks, id => Assert.Null(player.ById(id.ToString())));
        // The new bottom floor was placed at y -20 and has since risen by one frame's worth, speed
        // / 60.
        Assert.Equal(new Vector2(0.2f, -20 + speed / 60), (Vector2)Floors()[4].view.Transform.position);

        // A y of -18.5 is outside the role's bounds, so the role is removed and controllableEntity
        // becomes null.
        Do(player, "place " + Id(Role) + " 2.5 -18.5");
        Assert.Null(Game.controllableEntity);
    }

    [Fact]
    public void TouchAndDragMoveTheRoleSidewaysWithinItsBounds()
    {
        Player player = Run();
        Transform role = Role.view.Transform;
        // The view is 9.6 * 2 * 1080 / 1920 = 10.8 units wide, from x -2.9: 100 pixels make one unit.
        Do(player, "touch 540 960", "drag 765 960");
        // Dragging 225 pixels to the right moves x from 2.5 by 2.25 to 4.75, and both the view and
        // the position component follow.
        Assert.Equal(4.75f, role.position.x, 4);
        Assert.Equal(4.75f, Role.position.x, 4);

        Do(player, "drag 865 960");
        // A drag to 865 would give 5.75, which is past the bound, so x stays at 4.75.
        Assert.Equal(4.75f, role.position.x, 4);
        Do(player, "release", "touch 1080 960", "drag 0 960");
        // A new touch at 1080 dragged to 0 asks for 4.75 - 10.8 = -6.05; the move is refused
        // rather than clamped, and x stays at 4.75.
        Assert.Equal(4.75f, role.position.x, 4);
        Do(player, "drag 580 960");
        // The drag is measured from the touch point: 580 - 1080 = -500 pixels, so x becomes 4.75 -
        // 5 = -0.25.
        Assert.Equal(-0.25f, role.position.x, 4);
        // Steering never changes y.
        Assert.Equal(-7.258f, role.position.y, 4);
    }

    [Fact]
    public void LandingOnABrickBouncesCracksSinksAndBreaksIt()
    {
        Player player = Run();
        GameEntity brick = First(e => e.isOrdinaryBrick);
        Transform transform = brick.view.Transform, floor = transform.parent;
        Hit(player, brick);
        // A landing sets the role's velocity straight up at 130.
        Assert.Equal(new Vector2(0, 130), Role.colliderDetection.Rigidbody2D.velocity);
        // With no talents one landing takes one health point; the third landing breaks the brick.
        Assert.Equal(2, brick.attribute.HealthValue.Value);
        // Crack overlays are named by hit count, _00000001 after the first hit and _00000002 after
        // the second.
        Assert.NotNull(transform.Find("GT_Prefab_Environment_BrickCrack_00000001"));
        Assert.Contains("GT_Audio_Item_DrillTouchesGround", Sounds(player));
        Assert.True(Role.animation.Animator.GetTrigger("Bounce"));
        Assert.True(Game.drillEntity.animation.Animator.GetTrigger("Bounce"));
        // The brick sinks below its slot and is back at 0 within 20 frames.
        Assert.InRange(transform.localPosition.y, -0.5f, -0.01f);
        Assert.NotNull(floor.Find("GT_Prefab_Effect_DamagedBrick"));
        player.Frames(20);
        Assert.Equal(0, transform.localPosition.y, 4);

        Hit(player, brick);
        Assert.NotNull(transform.Find("GT_Prefab_Environment_BrickCrack_00000002"));
        player.Frames(1);
        Hit(player, brick);
        Assert.False(brick.isEnabled);
        Assert.Contains("GT_Audio_Environment_OrdinaryBrickBreak", Sounds(player));
        // Unity's bool conversion on Object is false once the object is destroyed, so this checks
        // that the brick's transform is gone.
        Assert.False(transform);
        // The break effect is parented to the floor, which is why the floor transform was kept
        // before the brick went.
        Assert.NotNull(floor.Find("GT_Prefab_Effect_BrickBreak"));
    }

    [Fact]
    public void BrokenBricksRewardByKind()
    {
        // Attack 4 breaks each of these bricks with one landing.
        Player player = Run(Talents(0, 0, 3, 0, 0, 0));
        // The floor is read before the hit because breaking the brick destroys the brick's own
        // transform.
        Transform floor = First(e => e.isGoldBrick).view.Transform.parent;
        Hit(player, First(e => e.isGoldBrick));
        // A gold brick pays 5 gold, shown on the HUD and as +5 on a popup.
        Assert.Equal(5, Game.gold.Value);
        Assert.Equal("5", Text(player, HUD + "Gold/Value"));
        Assert.Equal("+5", Text(player, "Canvas/DT_Prefab_UI_GoldValueDisplay"));
        Assert.Contains("GT_Audio_Environment_GetGold", Sounds(player));
        Assert.NotNull(floor.Find("GT_Prefab_Effect_BrickBreak"));

        float oxygen = Role.attribute.OxygenValue.Value;
        Hit(player, First(e => e.isToxicBrick));
        // A toxic brick takes 10 oxygen and shows -10.
        Assert.Equal(oxygen - 10, Role.attribute.OxygenValue.Value, 4);
        Assert.Equal("-10", Text(player, "Canvas/DT_Prefab_UI_InjuriedValueDisplay"));
        Assert.Contains("GT_Audio_Environment_PoisonGas", Sounds(player));
        Assert.True(Role.animation.Animator.GetTrigger("Injuried"));

        oxygen = Role.attribute.OxygenValue.Value;
        Hit(player, First(e => e.isOxygenBrick));
        // An oxygen brick gives 15, capped at the maximum of 100 that a role has without Oxygen
        // points.
        Assert.Equal(Mathf.Min(100, oxygen + 15), Role.attribute.OxygenValue.Value, 4);
        Assert.Equal("+15", Text(player, "Canvas/DT_Prefab_UI_RecoverValueDisplay"));
        Assert.Contains("GT_Audio_Environment_TreatOxygen", Sounds(player));

        // An unknown brick pays as the kind it draws from the probability table: here always gold,
        // its attack (2).
        Game.ReplaceProbabilityTable(new Dictionary<BricksEnum, float> { { BricksEnum.GoldBrick, 1 } }, Game.probabilityTable.PlacementsTable);
        GameEntity unknown = First(e => e.isUnknownBrick);
        // Read again because the unknown brick may sit on another floor.
        floor = unknown.view.Transform.parent;
        Hit(player, unknown);
        // The 5 from the gold brick plus 2 from the unknown brick make 7.
        Assert.Equal(7, Game.gold.Value);
        Assert.Equal("7", Text(player, HUD + "Gold/Value"));
        Assert.Contains("GT_Audio_Environment_GetGold", Sounds(player));
        Assert.NotNull(floor.Find("GT_Prefab_Effect_BrickBreak"));
    }

    [Fact]
    public void ASpikeweedTakesAShieldPointShowsItShakesAndGivesHalfASecondOfInvincibility()
    {
        // LocalData with Vibration 1 turns vibration on; the Handheld.Vibrate call is logged to
        // the console and lands in mOutput.
        Player player = Run(null, "{ \"Vibration\": 1 }");
        GameEntity spikeweed = First(e => e.isSpikeweed);
        Hit(player, spikeweed);
        player.Frames(1);
        Assert.Equal(2, Role.attribute.ShieldValue.Value);
        // Two of the six icons stay lit for shield 2.
        Assert.Equal(new[] { true, true, false, false, false, false }, ShieldIcons(player));
        Assert.Equal("-1", Text(player, "Canvas/DT_Prefab_UI_ShieldDamagedValueDisplay"));
        Assert.Contains("Handheld.Vibrate", mOutput.ToString());
        Assert.False(Game.isShock);
        // A spikeweed pushes the role up at 100, against 130 for a brick bounce.
        Assert.Equal(new Vector2(0, 100), Role.colliderDetection.Rigidbody2D.velocity);
        // Both the needle sound and the role's hurt sound play.
        Assert.Equal(2, Sounds(player).Intersect(new[] { "GT_Audio_Environment_NeedleStickInjury", "GT_Audio_Role_Injuried" }).Count());
        Assert.True(Role.animation.Animator.GetTrigger("Injuried"));

        Hit(player, spikeweed);
        // A second hit straight away does nothing, because invincibility is still on.
        Assert.Equal(2, Role.attribute.ShieldValue.Value);
        // Thirty frames, half a second, end the invincibility, so the next hit takes the shield to
        // 1.
        player.Frames(30);
        Hit(player, spikeweed);
        Assert.Equal(1, Role.attribute.ShieldValue.Value);
    }

    [Fact]
    public void MonstersHurtFromTheSideFromBelowAndByBulletsAndAnEmptyShieldLetsHitsAndFasterDrainReachTheOxygen()
    {
        Player player = Run();
        GameEntity flyer = First(e => e.isFlyingMonster), ranged = First(e => e.isRangedMonster);
        // A monster's attack (2) comes off the shield while it is not empty.
        Hit(player, flyer, 0);
        // A side hit takes 3 - 2 = 1.
        Assert.Equal(1, Role.attribute.ShieldValue.Value);
        Assert.Equal("-2", Text(player, "Canvas/DT_Prefab_UI_ShieldDamagedValueDisplay"));
        // Thirty-one frames let the half-second invincibility lapse before the next hit.
        player.Frames(31);
        Hit(player, flyer, -1);
        // A hit from below takes 2 from the single point left, and the value stops at 0.
        Assert.Equal(0, Role.attribute.ShieldValue.Value);
        Assert.Equal(1.2f, Game.shield.Value);
        player.Frames(31);

        float oxygen = Role.attribute.OxygenValue.Value;
        // A bullet from the ranged monster; entering it with the shield empty takes 2 straight
        // from oxygen.
        GameEntity bullet = new BarrageBLL().FireBullet(ranged, Vector2.zero, "GT_Prefab_Item_Bullet", 5);
        Enter(player, bullet);
        Assert.Equal(oxygen - 2, Role.attribute.OxygenValue.Value, 4);
        Assert.Equal("-2", Text(player, "Canvas/DT_Prefab_UI_InjuriedValueDisplay"));
        // With the shield empty oxygen drains OxygenConsumptionMultiplier (3) times as fast.
        oxygen = Role.attribute.OxygenValue.Value;
        player.Frames(30);
        // Half a second at 1 per second, multiplied by 3, makes 1.5.
        Assert.Equal(oxygen - 1.5f, Role.attribute.OxygenValue.Value, 2);

        // Stomping the flying monster (health 2) hurts it; killing it pays its attack (2) as gold.
        Hit(player, flyer);
        // One stomp takes one health point, from 2 to 1.
        Assert.Equal(1, flyer.attribute.HealthValue.Value);
        player.Frames(1);
        Hit(player, flyer);
        Assert.False(flyer.isEnabled);
        // Killing the flyer pays 2 gold.
        Assert.Equal(2, Game.gold.Value);
        Assert.Equal("2", Text(player, HUD + "Gold/Value"));
        Assert.Equal("+2", Text(player, "Canvas/DT_Prefab_UI_GoldValueDisplay"));
        Assert.Contains("GT_Audio_Environment_KillMonsters", Sounds(player));
    }

    [Fact]
    public void StompDamageIsAttackLessDefenceAtLeastOneAndThereIsNoVibrationWhenOffNorDroneWithoutTheAwakeTalent()
    {
        // Attack rises to 4 with three points. No LocalData is written, so vibration stays off,
        // and no Awakening point is bought, so no drone appears.
        Player player = Run(Talents(0, 0, 3, 0, 0, 0));
        Assert.False(Game.isDrone);
        GameEntity black = First(e => e.isBlackBrick), spikeweed = First(e => e.isSpikeweed);
        Hit(player, black);
        // The black brick has health 8 and defence 2, so it loses 4 - 2 = 2.
        Assert.Equal(8 - (4 - 2), black.attribute.HealthValue.Value);
        Hit(player, spikeweed);
        player.Frames(1);
        // The spikeweed, with health 99, loses only the minimum of 1.
        Assert.Equal(99 - 1, spikeweed.attribute.HealthValue.Value);
        // The role still loses a shield point from the spikeweed.
        Assert.Equal(2, Role.attribute.ShieldValue.Value);
        Assert.DoesNotContain("Handheld.Vibrate", mOutput.ToString());
        Assert.False(Game.isShock);
    }

    [Fact]
    public void ReachingAFloorAddsFiveToTheDistanceOncePerFloorAndShowsIt()
    {
        Player player = Run();
        GameEntity[] floors = Floors();
        Enter(player, floors[0]);
        // Entering the top floor adds 5.
        Assert.Equal(5, Game.depth.Distance);
        Assert.Equal("5 <size=60>M</size>", Text(player, HUD + "Depth/Value"));
        // Entering the same floor again adds nothing.
        Enter(player, floors[0]);
        Assert.Equal(5, Game.depth.Distance);
        Enter(player, floors[1]);
        // The next floor adds another 5.
        Assert.Equal(10, Game.depth.Distance);
        Assert.Equal("10 <size=60>M</size>", Text(player, HUD + "Depth/Value"));
    }
}
