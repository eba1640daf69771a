/*
 * Seeds Unity's random generator on request and drives the game scene's Entitas systems. The
 * systems are built and initialized once in Start, then executed every frame in Update in the
 * order CreateSystems adds them.
 */
using Entitas;

public class GameManager : Singleton<GameManager>
{
    public int randomSeed = 42;
    public bool useSeed;

    public Systems systems;

    private void Start()
    {
        if (useSeed)
        {
            // With useSeed set, UnityEngine.Random gives the same sequence on each run, for
            // example from the default seed 42.
            UnityEngine.Random.InitState(randomSeed);
        }

        if (Contexts.sharedInstance != null)
        {
            var contexts = Contexts.sharedInstance;
            systems = CreateSystems(contexts);
            systems.Initialize();
        }
    }

    private void Update()
    {
        systems.Execute();
    }

    private Systems CreateSystems(Contexts contexts)
    {
        var systems = new Systems();
        // Entitas runs these in the order added, so each frame the board and motion systems run
        // before animation, view and input, and the start and execute systems run last.
        systems.Add(new GameBoardSystem(contexts)).
                Add(new GameBoardMotionSystem(contexts)).
                Add(new AnimationSystem(contexts)).
                Add(new AudioSystem(contexts)).
                Add(new SpecialEffectSystem(contexts)).
                Add(new ViewSystem(contexts)).
                Add(new InputSystem(contexts)).
                Add(new AttributeSystem(contexts)).
                Add(new BehaviorTreeSystem(contexts)).
                Add(new ShieldSystem(contexts)).
                Add(new ShockSystem(contexts)).
                Add(new DestroySystem(contexts)).
                Add(new GameStartSystem(contexts)).
                Add(new GameExecuteSystem(contexts));
        return systems;
    }
}
