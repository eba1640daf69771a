/// <summary>
/// Matchers over GameComponentsLookup's indices, one cached matcher per component the game filters
/// by; AllOf combines them.
/// </summary>
public sealed partial class GameMatcher {

    /// <summary>
    /// The result requires every component of every given matcher, e.g. AllOf(Animation, Position)
    /// matches only entities that hold both.
    /// </summary>
    public static Entitas.IAllOfMatcher<GameEntity> AllOf(params Entitas.IMatcher<GameEntity>[] matchers) {
        return Entitas.Matcher<GameEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Builds the matcher once per index, naming its components after GameComponentsLookup.
    /// </summary>
    static Entitas.IMatcher<GameEntity> Get(ref Entitas.IMatcher<GameEntity> cache, int index) {
        // The first read builds the matcher and every later read returns that same instance, so
        // anything that compares or keys by matcher sees one object per component.
        if (cache == null) {
            var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(index);
            // Without these names the matcher can refer to its component only by index, e.g. when
            // it is printed.
            matcher.componentNames = GameComponentsLookup.componentNames;
            cache = matcher;
        }

        return cache;
    }

    /// <summary>
    /// Each property needs a field of its own: two properties sharing one field would both return
    /// whichever matcher was built first.
    /// </summary>
    static Entitas.IMatcher<GameEntity> mMatcherAnimation;
    /// <summary>
    /// The field stays null until the first read, so no matcher is built for a component the game
    /// never filters by.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Animation { get { return Get(ref mMatcherAnimation, GameComponentsLookup.Animation); } }

    static Entitas.IMatcher<GameEntity> mMatcherAttribute;
    public static Entitas.IMatcher<GameEntity> Attribute { get { return Get(ref mMatcherAttribute, GameComponentsLookup.Attribute); } }

    static Entitas.IMatcher<GameEntity> mMatcherAudio;
    public static Entitas.IMatcher<GameEntity> Audio { get { return Get(ref mMatcherAudio, GameComponentsLookup.Audio); } }

    static Entitas.IMatcher<GameEntity> mMatcherBackdrop;
    public static Entitas.IMatcher<GameEntity> Backdrop { get { return Get(ref mMatcherBackdrop, GameComponentsLookup.Backdrop); } }

    static Entitas.IMatcher<GameEntity> mMatcherBehaviorTree;
    public static Entitas.IMatcher<GameEntity> BehaviorTree { get { return Get(ref mMatcherBehaviorTree, GameComponentsLookup.BehaviorTree); } }

    static Entitas.IMatcher<GameEntity> mMatcherCamera;
    public static Entitas.IMatcher<GameEntity> Camera { get { return Get(ref mMatcherCamera, GameComponentsLookup.Camera); } }

    static Entitas.IMatcher<GameEntity> mMatcherControllable;
    public static Entitas.IMatcher<GameEntity> Controllable { get { return Get(ref mMatcherControllable, GameComponentsLookup.Controllable); } }

    static Entitas.IMatcher<GameEntity> mMatcherDeleteOnExit;
    public static Entitas.IMatcher<GameEntity> DeleteOnExit { get { return Get(ref mMatcherDeleteOnExit, GameComponentsLookup.DeleteOnExit); } }

    static Entitas.IMatcher<GameEntity> mMatcherDepth;
    public static Entitas.IMatcher<GameEntity> Depth { get { return Get(ref mMatcherDepth, GameComponentsLookup.Depth); } }

    static Entitas.IMatcher<GameEntity> mMatcherDestroy;
    public static Entitas.IMatcher<GameEntity> Destroy { get { return Get(ref mMatcherDestroy, GameComponentsLookup.Destroy); } }

    static Entitas.IMatcher<GameEntity> mMatcherDrill;
    public static Entitas.IMatcher<GameEntity> Drill { get { return Get(ref mMatcherDrill, GameComponentsLookup.Drill); } }

    static Entitas.IMatcher<GameEntity> mMatcherDrone;
    public static Entitas.IMatcher<GameEntity> Drone { get { return Get(ref mMatcherDrone, GameComponentsLookup.Drone); } }

    static Entitas.IMatcher<GameEntity> mMatcherFalling;
    public static Entitas.IMatcher<GameEntity> Falling { get { return Get(ref mMatcherFalling, GameComponentsLookup.Falling); } }

    static Entitas.IMatcher<GameEntity> mMatcherFloor;
    public static Entitas.IMatcher<GameEntity> Floor { get { return Get(ref mMatcherFloor, GameComponentsLookup.Floor); } }

    static Entitas.IMatcher<GameEntity> mMatcherGameBoard;
    public static Entitas.IMatcher<GameEntity> GameBoard { get { return Get(ref mMatcherGameBoard, GameComponentsLookup.GameBoard); } }

    static Entitas.IMatcher<GameEntity> mMatcherGold;
    public static Entitas.IMatcher<GameEntity> Gold { get { return Get(ref mMatcherGold, GameComponentsLookup.Gold); } }

    static Entitas.IMatcher<GameEntity> mMatcherGoldBrick;
    public static Entitas.IMatcher<GameEntity> GoldBrick { get { return Get(ref mMatcherGoldBrick, GameComponentsLookup.GoldBrick); } }

    static Entitas.IMatcher<GameEntity> mMatcherInput;
    public static Entitas.IMatcher<GameEntity> Input { get { return Get(ref mMatcherInput, GameComponentsLookup.Input); } }

    static Entitas.IMatcher<GameEntity> mMatcherMonster;
    public static Entitas.IMatcher<GameEntity> Monster { get { return Get(ref mMatcherMonster, GameComponentsLookup.Monster); } }

    static Entitas.IMatcher<GameEntity> mMatcherOxygenBrick;
    public static Entitas.IMatcher<GameEntity> OxygenBrick { get { return Get(ref mMatcherOxygenBrick, GameComponentsLookup.OxygenBrick); } }

    static Entitas.IMatcher<GameEntity> mMatcherPosition;
    public static Entitas.IMatcher<GameEntity> Position { get { return Get(ref mMatcherPosition, GameComponentsLookup.Position); } }

    static Entitas.IMatcher<GameEntity> mMatcherProbabilityTable;
    public static Entitas.IMatcher<GameEntity> ProbabilityTable { get { return Get(ref mMatcherProbabilityTable, GameComponentsLookup.ProbabilityTable); } }

    static Entitas.IMatcher<GameEntity> mMatcherShield;
    public static Entitas.IMatcher<GameEntity> Shield { get { return Get(ref mMatcherShield, GameComponentsLookup.Shield); } }

    static Entitas.IMatcher<GameEntity> mMatcherShock;
    public static Entitas.IMatcher<GameEntity> Shock { get { return Get(ref mMatcherShock, GameComponentsLookup.Shock); } }

    static Entitas.IMatcher<GameEntity> mMatcherSpecialEffect;
    public static Entitas.IMatcher<GameEntity> SpecialEffect { get { return Get(ref mMatcherSpecialEffect, GameComponentsLookup.SpecialEffect); } }

    static Entitas.IMatcher<GameEntity> mMatcherToxicBrick;
    public static Entitas.IMatcher<GameEntity> ToxicBrick { get { return Get(ref mMatcherToxicBrick, GameComponentsLookup.ToxicBrick); } }

    static Entitas.IMatcher<GameEntity> mMatcherUnknownBrick;
    public static Entitas.IMatcher<GameEntity> UnknownBrick { get { return Get(ref mMatcherUnknownBrick, GameComponentsLookup.UnknownBrick); } }

    static Entitas.IMatcher<GameEntity> mMatcherView;
    public static Entitas.IMatcher<GameEntity> View { get { return Get(ref mMatcherView, GameComponentsLookup.View); } }

    static Entitas.IMatcher<GameEntity> mMatcherViewContainer;
    public static Entitas.IMatcher<GameEntity> ViewContainer { get { return Get(ref mMatcherViewContainer, GameComponentsLookup.ViewContainer); } }
}
