/*
 * Entitas context for game entities, with accessors for the components it treats as unique. Each
 * accessor finds its entity by fetching the group for that component and calling GetSingleEntity,
 * and the has and is properties treat a null result as absent. Value components get Set, which
 * throws if one exists; Replace, which updates or falls back to Set; and Remove, which destroys
 * the whole holding entity. Flag components get a bool whose setter creates or destroys a whole
 * entity. The constructor builds the context from GameComponentsLookup.
 */
using System.Collections.Generic;

using Entitas;

using Entitas.CodeGeneration.Attributes;

using UnityEngine;





public sealed class GameContext : Entitas.Context<GameEntity> {



    /// <summary>
    /// The group is fetched on every access, and the result is null when no entity has a
    /// BackdropComponent.
    /// </summary>
    public GameEntity backdropEntity { get { return GetGroup(GameMatcher.Backdrop).GetSingleEntity(); } }

    /// <summary>
    /// Throws NullReferenceException when there is no backdrop entity, so check hasBackdrop first.
    /// </summary>
    public BackdropComponent backdrop { get { return backdropEntity.backdrop; } }

    public bool hasBackdrop { get { return backdropEntity != null; } }



    /// <summary>
    /// Always makes a fresh entity, so the holder created here carries only the backdrop.
    /// </summary>
    public GameEntity SetBackdrop(UnityEngine.Material newBackgroundMaterial, UnityEngine.Material[] newWallMaterials) {

        if (hasBackdrop) {

            throw new Entitas.EntitasException("Could not set Backdrop!\n" + this + " already has an entity with BackdropComponent!",

                "You should check if the context already has a backdropEntity before setting it or use context.ReplaceBackdrop().");

        }

        var entity = CreateEntity();

        entity.AddBackdrop(newBackgroundMaterial, newWallMaterials);

        return entity;

    }



    /// <summary>
    /// With no backdrop entity this goes through SetBackdrop; otherwise it replaces the component
    /// on the existing entity.
    /// </summary>
    public void ReplaceBackdrop(UnityEngine.Material newBackgroundMaterial, UnityEngine.Material[] newWallMaterials) {

        var entity = backdropEntity;

        if (entity == null) {

            entity = SetBackdrop(newBackgroundMaterial, newWallMaterials);

        } else {

            entity.ReplaceBackdrop(newBackgroundMaterial, newWallMaterials);

        }

    }



    /// <summary>
    /// Destroys the entity itself, not just the component, so anything else on it is lost; with no
    /// backdrop entity it throws NullReferenceException.
    /// </summary>
    public void RemoveBackdrop() {

        backdropEntity.Destroy();

    }

    public GameEntity cameraEntity { get { return GetGroup(GameMatcher.Camera).GetSingleEntity(); } }

    public CameraComponent camera { get { return cameraEntity.camera; } }

    public bool hasCamera { get { return cameraEntity != null; } }



    /// <summary>
    /// The width limits go into a new entity; a second call while one exists throws
    /// EntitasException instead of overwriting.
    /// </summary>
    public GameEntity SetCamera(float newMinWidth, float newMaxWidth) {

        if (hasCamera) {

            throw new Entitas.EntitasException("Could not set Camera!\n" + this + " already has an entity with CameraComponent!",

                "You should check if the context already has a cameraEntity before setting it or use context.ReplaceCamera().");

        }

        var entity = CreateEntity();

        entity.AddCamera(newMinWidth, newMaxWidth);

        return entity;

    }



    /// <summary>
    /// Never throws for an existing camera; it either creates the entity through SetCamera or
    /// updates the one already present.
    /// </summary>
    public void ReplaceCamera(float newMinWidth, float newMaxWidth) {

        var entity = cameraEntity;

        if (entity == null) {

            entity = SetCamera(newMinWidth, newMaxWidth);

        } else {

            entity.ReplaceCamera(newMinWidth, newMaxWidth);

        }

    }



    public void RemoveCamera() {

        cameraEntity.Destroy();

    }

    /// <summary>
    /// Null when no entity carries the Controllable flag.
    /// </summary>
    public GameEntity controllableEntity { get { return GetGroup(GameMatcher.Controllable).GetSingleEntity(); } }

    /// <summary>
    /// Setting the current state does nothing, so assigning true twice still leaves one entity.
    /// True on a missing flag creates a new entity; false destroys the flagged entity with all its
    /// components.
    /// </summary>
    public bool isControllable {

        get { return controllableEntity != null; }

        set {

            var entity = controllableEntity;

            if (value != (entity != null)) {

                if (value) {

                    // This is the entity's own isControllable, not this property, so there is no
                    // recursion.
                    CreateEntity().isControllable = true;

                } else {

                    entity.Destroy();

                }

            }

        }

    }
    /// <summary>
    /// Null when no entity carries DeleteOnExit.
    /// </summary>
    public GameEntity deleteOnExitEntity { get { return GetGroup(GameMatcher.DeleteOnExit).GetSingleEntity(); } }

    public bool isDeleteOnExit {

        get { return deleteOnExitEntity != null; }

        set {

            var entity = deleteOnExitEntity;

            if (value != (entity != null)) {

                if (value) {

                    CreateEntity().isDeleteOnExit = true;

                } else {

                    // Clearing the flag removes the entity that carried it, not just the flag.
                    entity.Destroy();

                }

            }

        }

    }

    public GameEntity depthEntity { get { return GetGroup(GameMatcher.Depth).GetSingleEntity(); } }

    public DepthComponent depth { get { return depthEntity.depth; } }

    public bool hasDepth { get { return depthEntity != null; } }



    /// <summary>
    /// Floor and distance both go onto one new entity; call ReplaceDepth instead when a depth
    /// entity may already exist.
    /// </summary>
    public GameEntity SetDepth(int newFloor, int newDistance) {

        if (hasDepth) {

            throw new Entitas.EntitasException("Could not set Depth!\n" + this + " already has an entity with DepthComponent!",

                "You should check if the context already has a depthEntity before setting it or use context.ReplaceDepth().");

        }

        var entity = CreateEntity();

        entity.AddDepth(newFloor, newDistance);

        return entity;

    }



    /// <summary>
    /// With no depth entity, ReplaceDepth(3, 120) creates one via SetDepth, and the next call
    /// updates that same entity in place.
    /// </summary>
    public void ReplaceDepth(int newFloor, int newDistance) {

        var entity = depthEntity;

        if (entity == null) {

            entity = SetDepth(newFloor, newDistance);

        } else {

            entity.ReplaceDepth(newFloor, newDistance);

        }

    }



    /// <summary>
    /// Throws NullReferenceException when no entity has Depth.
    /// </summary>
    public void RemoveDepth() {

        depthEntity.Destroy();

    }
    /// <summary>
    /// The isDrill getter tests for this entity, and its setter acts only on a change of state.
    /// </summary>
    public GameEntity drillEntity { get { return GetGroup(GameMatcher.Drill).GetSingleEntity(); } }

    public bool isDrill {

        get { return drillEntity != null; }

        set {

            var entity = drillEntity;

            if (value != (entity != null)) {

                if (value) {

                    CreateEntity().isDrill = true;

                } else {

                    entity.Destroy();

                }

            }

        }

    }
    /// <summary>
    /// Null when no entity carries the Drone flag; isDrone is just that null test.
    /// </summary>
    public GameEntity droneEntity { get { return GetGroup(GameMatcher.Drone).GetSingleEntity(); } }

    public bool isDrone {

        get { return droneEntity != null; }

        set {

            var entity = droneEntity;

            if (value != (entity != null)) {

                if (value) {

                    CreateEntity().isDrone = true;

                } else {

                    entity.Destroy();

                }

            }

        }

    }

    public GameEntity fallingEntity { get { return GetGroup(GameMatcher.Falling).GetSingleEntity(); } }

    public FallingComponent falling { get { return fallingEntity.falling; } }

    public bool hasFalling { get { return fallingEntity != null; } }



    /// <summary>
    /// Speed is stored as given; no range is checked here.
    /// </summary>
    public GameEntity SetFalling(float newSpeed) {

        if (hasFalling) {

            throw new Entitas.EntitasException("Could not set Falling!\n" + this + " already has an entity with FallingComponent!",

                "You should check if the context already has a fallingEntity before setting it or use context.ReplaceFalling().");

        }

        var entity = CreateEntity();

        entity.AddFalling(newSpeed);

        return entity;

    }



    public void ReplaceFalling(float newSpeed) {

        var entity = fallingEntity;

        if (entity == null) {

            entity = SetFalling(newSpeed);

        } else {

            entity.ReplaceFalling(newSpeed);

        }

    }



    public void RemoveFalling() {

        fallingEntity.Destroy();

    }

    /// <summary>
    /// The board settings (serial number, columns and gap) sit on one unique entity reached through
    /// this group.
    /// </summary>
    public GameEntity gameBoardEntity { get { return GetGroup(GameMatcher.GameBoard).GetSingleEntity(); } }

    public GameBoardComponent gameBoard { get { return gameBoardEntity.gameBoard; } }

    public bool hasGameBoard { get { return gameBoardEntity != null; } }



    /// <summary>
    /// Throws EntitasException if a board entity exists; the three ints are passed through
    /// unchecked.
    /// </summary>
    public GameEntity SetGameBoard(int newSerialNumber, int newColumns, int newGap) {

        if (hasGameBoard) {

            throw new Entitas.EntitasException("Could not set GameBoard!\n" + this + " already has an entity with GameBoardComponent!",

                "You should check if the context already has a gameBoardEntity before setting it or use context.ReplaceGameBoard().");

        }

        var entity = CreateEntity();

        entity.AddGameBoard(newSerialNumber, newColumns, newGap);

        return entity;

    }



    public void ReplaceGameBoard(int newSerialNumber, int newColumns, int newGap) {

        var entity = gameBoardEntity;

        if (entity == null) {

            entity = SetGameBoard(newSerialNumber, newColumns, newGap);

        } else {

            entity.ReplaceGameBoard(newSerialNumber, newColumns, newGap);

        }

    }



    /// <summary>
    /// Destroys the board entity, after which hasGameBoard is false.
    /// </summary>
    public void RemoveGameBoard() {

        gameBoardEntity.Destroy();

    }

    public GameEntity goldEntity { get { return GetGroup(GameMatcher.Gold).GetSingleEntity(); } }

    public GoldComponent gold { get { return goldEntity.gold; } }

    public bool hasGold { get { return goldEntity != null; } }



    public GameEntity SetGold(int newValue) {

        if (hasGold) {

            throw new Entitas.EntitasException("Could not set Gold!\n" + this + " already has an entity with GoldComponent!",

                "You should check if the context already has a goldEntity before setting it or use context.ReplaceGold().");

        }

        var entity = CreateEntity();

        entity.AddGold(newValue);

        return entity;

    }



    /// <summary>
    /// A missing gold entity is created via SetGold; an existing one keeps its identity and gets
    /// the new value.
    /// </summary>
    public void ReplaceGold(int newValue) {

        var entity = goldEntity;

        if (entity == null) {

            entity = SetGold(newValue);

        } else {

            entity.ReplaceGold(newValue);

        }

    }



    public void RemoveGold() {

        goldEntity.Destroy();

    }
    public GameEntity inputEntity { get { return GetGroup(GameMatcher.Input).GetSingleEntity(); } }

    /// <summary>
    /// Setting false when the flag is already false is a no-op, not an error.
    /// </summary>
    public bool isInput {

        get { return inputEntity != null; }

        set {

            var entity = inputEntity;

            if (value != (entity != null)) {

                if (value) {

                    CreateEntity().isInput = true;

                } else {

                    // entity is non-null here, because value is false and the state differed.
                    entity.Destroy();

                }

            }

        }

    }

    /// <summary>
    /// Null until a probability table has been set.
    /// </summary>
    public GameEntity probabilityTableEntity { get { return GetGroup(GameMatcher.ProbabilityTable).GetSingleEntity(); } }

    public ProbabilityTableComponent probabilityTable { get { return probabilityTableEntity.probabilityTable; } }

    public bool hasProbabilityTable { get { return probabilityTableEntity != null; } }



    /// <summary>
    /// Takes both probability tables at once, such as those ReadDataConfigDAL builds, and throws if
    /// a table entity already exists.
    /// </summary>
    public GameEntity SetProbabilityTable(System.Collections.Generic.Dictionary<BricksEnum,float> newBricksTable, System.Collections.Generic.Dictionary<PlacementsEnum,float> newPlacementsTable) {

        if (hasProbabilityTable) {

            throw new Entitas.EntitasException("Could not set ProbabilityTable!\n" + this + " already has an entity with ProbabilityTableComponent!",

                "You should check if the context already has a probabilityTableEntity before setting it or use context.ReplaceProbabilityTable().");

        }

        var entity = CreateEntity();

        entity.AddProbabilityTable(newBricksTable, newPlacementsTable);

        return entity;

    }



    public void ReplaceProbabilityTable(System.Collections.Generic.Dictionary<BricksEnum,float> newBricksTable, System.Collections.Generic.Dictionary<PlacementsEnum,float> newPlacementsTable) {

        var entity = probabilityTableEntity;

        if (entity == null) {

            entity = SetProbabilityTable(newBricksTable, newPlacementsTable);

        } else {

            entity.ReplaceProbabilityTable(newBricksTable, newPlacementsTable);

        }

    }



    public void RemoveProbabilityTable() {

        probabilityTableEntity.Destroy();

    }
    public GameEntity shieldEntity { get { return GetGroup(GameMatcher.Shield).GetSingleEntity(); } }

    public ShieldComponent shield { get { return shieldEntity.shield; } }

    public bool hasShield { get { return shieldEntity != null; } }



    /// <summary>
    /// Material and value go onto one new entity; a second SetShield call fails.
    /// </summary>
    public GameEntity SetShield(UnityEngine.Material newMaterial, float newValue) {

        if (hasShield) {

            throw new Entitas.EntitasException("Could not set Shield!\n" + this + " already has an entity with ShieldComponent!",

                "You should check if the context already has a shieldEntity before setting it or use context.ReplaceShield().");

        }

        var entity = CreateEntity();

        entity.AddShield(newMaterial, newValue);

        return entity;

    }



    public void ReplaceShield(UnityEngine.Material newMaterial, float newValue) {

        var entity = shieldEntity;

        if (entity == null) {

            entity = SetShield(newMaterial, newValue);

        } else {

            entity.ReplaceShield(newMaterial, newValue);

        }

    }



    /// <summary>
    /// Destroying the shield entity also takes any other component on it.
    /// </summary>
    public void RemoveShield() {

        shieldEntity.Destroy();

    }
    /// <summary>
    /// Shock is a flag with the same create-or-destroy setter as the other flags.
    /// </summary>
    public GameEntity shockEntity { get { return GetGroup(GameMatcher.Shock).GetSingleEntity(); } }

    public bool isShock {

        get { return shockEntity != null; }

        set {

            var entity = shockEntity;

            if (value != (entity != null)) {

                if (value) {

                    CreateEntity().isShock = true;

                } else {

                    entity.Destroy();

                }

            }

        }

    }

    public GameEntity viewContainerEntity { get { return GetGroup(GameMatcher.ViewContainer).GetSingleEntity(); } }

    public ViewContainerComponent viewContainer { get { return viewContainerEntity.viewContainer; } }

    public bool hasViewContainer { get { return viewContainerEntity != null; } }



    /// <summary>
    /// Holds a transform and an int-keyed entity pool together on one unique entity.
    /// </summary>
    public GameEntity SetViewContainer(UnityEngine.Transform newValue, System.Collections.Generic.Dictionary<int,GameEntity> newEntityPool) {

        if (hasViewContainer) {

            throw new Entitas.EntitasException("Could not set ViewContainer!\n" + this + " already has an entity with ViewContainerComponent!",

                "You should check if the context already has a viewContainerEntity before setting it or use context.ReplaceViewContainer().");

        }

        var entity = CreateEntity();

        entity.AddViewContainer(newValue, newEntityPool);

        return entity;

    }



    /// <summary>
    /// Updates both fields together; there is no way here to replace only the pool.
    /// </summary>
    public void ReplaceViewContainer(UnityEngine.Transform newValue, System.Collections.Generic.Dictionary<int,GameEntity> newEntityPool) {

        var entity = viewContainerEntity;

        if (entity == null) {

            entity = SetViewContainer(newValue, newEntityPool);

        } else {

            entity.ReplaceViewContainer(newValue, newEntityPool);

        }

    }



    /// <summary>
    /// Throws NullReferenceException when no view-container entity exists.
    /// </summary>
    public void RemoveViewContainer() {

        viewContainerEntity.Destroy();

    }



    /// <summary>
    /// Sizes each entity for TotalComponents slots, starts creation indices at 0, registers the
    /// names and types through ContextInfo, and gives every entity its own SafeAERC for reference
    /// counting.
    /// </summary>
    public GameContext() : base(

            GameComponentsLookup.TotalComponents,

            0,

            new Entitas.ContextInfo("Game", GameComponentsLookup.componentNames, GameComponentsLookup.componentTypes),

            (entity) => new Entitas.SafeAERC(entity)

        ) {

    }
}
