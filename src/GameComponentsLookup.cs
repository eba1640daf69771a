/// <summary>
/// Gives each game component a fixed index from 0 to 43 and lists the names and types in matching
/// order; GameContext passes TotalComponents and both arrays into its ContextInfo. Entry n of each
/// array must describe the component whose constant equals n.
/// </summary>
public static class GameComponentsLookup {

    /// <summary>
    /// Entitas reaches a component by this index, so each value must be unique and below
    /// TotalComponents.
    /// </summary>
    public const int Animation = 0;

    public const int Attribute = 1;

    public const int AudioAttackSource = 2;

    /// <summary>
    /// Audio (3) sits between AudioAttackSource and AudioDeathSource, and both arrays follow the
    /// same order.
    /// </summary>
    public const int Audio = 3;

    public const int AudioDeathSource = 4;

    public const int AudioInjuriedSource = 5;

    public const int AudioSuffocateSource = 6;

    public const int Backdrop = 7;

    public const int BehaviorTree = 8;

    /// <summary>
    /// Brick components are not contiguous: BlackBrick is 9, GoldBrick 23, OrdinaryBrick 29,
    /// OxygenBrick 30, ToxicBrick 40 and UnknownBrick 41, so no range of indices can be read as the
    /// brick kinds.
    /// </summary>
    public const int BlackBrick = 9;

    public const int Bullet = 10;

    public const int Camera = 11;

    public const int ColliderDetection = 12;

    public const int Controllable = 13;

    public const int DeleteOnExit = 14;

    public const int Depth = 15;

    public const int Destroy = 16;

    public const int Drill = 17;

    public const int Drone = 18;

    public const int Falling = 19;

    public const int Floor = 20;

    public const int FlyingMonster = 21;

    public const int GameBoard = 22;

    public const int GoldBrick = 23;

    public const int Gold = 24;

    public const int Information = 25;

    public const int Input = 26;

    public const int Monster = 27;

    public const int MouseDetection = 28;

    public const int OrdinaryBrick = 29;

    public const int OxygenBrick = 30;

    /// <summary>
    /// As an example of the alignment, Position is 31, componentNames[31] is "Position" and
    /// componentTypes[31] is typeof(PositionComponent).
    /// </summary>
    public const int Position = 31;

    public const int ProbabilityTable = 32;

    public const int RangedMonster = 33;

    public const int Shield = 34;

    public const int Shock = 35;

    public const int SpecialEffect = 36;

    public const int SpecialEffectDeath = 37;

    public const int SpecialEffectInjuried = 38;

    public const int Spikeweed = 39;

    public const int ToxicBrick = 40;

    public const int UnknownBrick = 41;

    public const int View = 42;

    /// <summary>
    /// ViewContainer is the last index, 43.
    /// </summary>
    public const int ViewContainer = 43;

    /// <summary>
    /// Equals the number of constants and the length of each array, 44. A new component needs a new
    /// index, an entry in both arrays and a higher count here.
    /// </summary>
    public const int TotalComponents = 44;



    /// <summary>
    /// Display names in index order; reordering this array without the others would attach the
    /// wrong name to a component.
    /// </summary>
    public static readonly string[] componentNames = {

        "Animation",

        "Attribute",

        "AudioAttackSource",

        "Audio",

        "AudioDeathSource",

        "AudioInjuriedSource",

        "AudioSuffocateSource",

        "Backdrop",

        "BehaviorTree",

        "BlackBrick",

        "Bullet",

        "Camera",

        "ColliderDetection",

        "Controllable",

        "DeleteOnExit",

        "Depth",

        "Destroy",

        "Drill",

        "Drone",

        "Falling",

        "Floor",

        "FlyingMonster",

        "GameBoard",

        "GoldBrick",

        "Gold",

        "Information",

        "Input",

        "Monster",

        "MouseDetection",

        "OrdinaryBrick",

        "OxygenBrick",

        "Position",

        "ProbabilityTable",

        "RangedMonster",

        "Shield",

        "Shock",

        "SpecialEffect",

        "SpecialEffectDeath",

        "SpecialEffectInjuried",

        "Spikeweed",

        "ToxicBrick",

        "UnknownBrick",

        "View",

        "ViewContainer"

    };



    /// <summary>
    /// Component classes in the same index order; a mismatch here pairs an index with the wrong
    /// class.
    /// </summary>
    public static readonly System.Type[] componentTypes = {

        typeof(AnimationComponent),

        typeof(AttributeComponent),

        typeof(AudioAttackSourceComponent),

        typeof(AudioComponent),

        typeof(AudioDeathSourceComponent),

        typeof(AudioInjuriedSourceComponent),

        typeof(AudioSuffocateSourceComponent),

        typeof(BackdropComponent),

        typeof(BehaviorTreeComponent),

        typeof(BlackBrickComponent),

        typeof(BulletComponent),

        typeof(CameraComponent),

        typeof(ColliderDetectionComponent),

        typeof(ControllableComponent),

        typeof(DeleteOnExitComponent),

        typeof(DepthComponent),

        typeof(DestroyComponent),

        typeof(DrillComponent),

        typeof(DroneComponent),

        typeof(FallingComponent),

        typeof(FloorComponent),

        typeof(FlyingMonsterComponent),

        typeof(GameBoardComponent),

        typeof(GoldBrickComponent),

        typeof(GoldComponent),

        typeof(InformationComponent),

        typeof(InputComponent),

        typeof(MonsterComponent),

        typeof(MouseDetectionComponent),

        typeof(OrdinaryBrickComponent),

        typeof(OxygenBrickComponent),

        typeof(PositionComponent),

        typeof(ProbabilityTableComponent),

        typeof(RangedMonsterComponent),

        typeof(ShieldComponent),

        typeof(ShockComponent),

        typeof(SpecialEffectComponent),

        typeof(SpecialEffectDeathComponent),

        typeof(SpecialEffectInjuriedComponent),

        typeof(SpikeweedComponent),

        typeof(ToxicBrickComponent),

        typeof(UnknownBrickComponent),

        typeof(ViewComponent),

        typeof(ViewContainerComponent)

    };

}
