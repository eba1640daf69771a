/*
 * Gives GameEntity typed access to each Entitas component it can carry, each one found by its
 * GameComponentsLookup index. A component with data gets a getter, a has check and Add, Replace
 * and Remove methods. Add and Replace take an instance from the entity's pool for that index
 * through CreateComponent, set every field and only then pass it to AddComponent or
 * ReplaceComponent, so groups and reactive systems never see a half-filled component. A component
 * without parameters is a bool property that attaches or detaches one static instance shared by
 * every entity. Callers check hasX before reading or removing X, and never Add a component the
 * entity already holds.
 */
using System;
using System.Collections.Generic;
using AbilitySystem.Numeric;
using BehaviorTree;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

public sealed partial class GameEntity : Entity {

    /// <summary>
    /// Entitas GetComponent throws when the slot for this index is empty rather than returning
    /// null, so read animation only after hasAnimation is true; the cast relies on the slot holding
    /// an AnimationComponent, which AddAnimation and ReplaceAnimation ensure.
    /// </summary>
    public AnimationComponent animation { get { return (AnimationComponent)GetComponent(GameComponentsLookup.Animation); } }
    /// <summary>
    /// HasComponent only looks at the slot for the index, so this is the cheap guard to use before
    /// the getter above or before RemoveAnimation.
    /// </summary>
    public bool hasAnimation { get { return HasComponent(GameComponentsLookup.Animation); } }

    /// <summary>
    /// CreateComponent hands back an instance from the entity's pool for this index when one has
    /// been returned there, otherwise a new one, so every field must be set below; a reused
    /// instance would otherwise keep the values it had for an earlier owner.
    /// </summary>
    public void AddAnimation(Animator newAnimator, string newAnimation, object newValue) {
        // The index is read once and used both to pick the pool in CreateComponent and the slot in
        // AddComponent, so the two always agree.
        var index = GameComponentsLookup.Animation;
        var component = (AnimationComponent)CreateComponent(index, typeof(AnimationComponent));
        component.Animator = newAnimator;
        component.Animation = newAnimation;
        // Value is typed object, so a value type passed in is boxed; a reader must cast it back to
        // the exact type the writer used, for example (float)animation.Value after AddAnimation(a,
        // "Speed", 1.5f).
        component.Value = newValue;
        // AddComponent runs last so the component is complete when the entity raises its added
        // event; Entitas throws if the entity already has a component at this index or is no
        // longer enabled.
        AddComponent(index, component);
    }

    /// <summary>
    /// Unlike Add, Replace works whether or not the component is present: when it is absent the new
    /// instance is simply added, when it is present it takes the old one's place.
    /// </summary>
    public void ReplaceAnimation(Animator newAnimator, string newAnimation, object newValue) {
        var index = GameComponentsLookup.Animation;
        var component = (AnimationComponent)CreateComponent(index, typeof(AnimationComponent));
        component.Animator = newAnimator;
        component.Animation = newAnimation;
        component.Value = newValue;
        // ReplaceComponent raises a replaced event even if every value equals the old one, and the
        // previous instance goes back to the pool, so a reference to the old component kept across
        // this call may later hold another owner's data.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws when nothing is stored at this index, so guard with hasAnimation; the removed
    /// instance is returned to the pool for reuse by a later Add or Replace.
    /// </summary>
    public void RemoveAnimation() {
        RemoveComponent(GameComponentsLookup.Animation);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// attributeNameNumerics maps an attribute name to a FloatNumeric; lookups by name go through
    /// this component's dictionary, so reading it needs hasAttribute first like every other getter
    /// here.
    /// </summary>
    public AttributeComponent attribute { get { return (AttributeComponent)GetComponent(GameComponentsLookup.Attribute); } }
    public bool hasAttribute { get { return HasComponent(GameComponentsLookup.Attribute); } }

    /// <summary>
    /// Nothing checks the dictionary for null or emptiness; AddAttribute(null) stores null and a
    /// later lookup through attribute.attributeNameNumerics fails there, not here.
    /// </summary>
    public void AddAttribute(Dictionary<string,FloatNumeric> newAttributeNameNumerics) {
        var index = GameComponentsLookup.Attribute;
        var component = (AttributeComponent)CreateComponent(index, typeof(AttributeComponent));
        // Entries changed inside the dictionary after this call raise no Entitas event; only a
        // call to ReplaceAttribute makes reactive systems see the change.
        component.attributeNameNumerics = newAttributeNameNumerics;
        AddComponent(index, component);
    }

    /// <summary>
    /// Calling ReplaceAttribute with the same dictionary still fires the replaced event, which is
    /// how an in-place change to the numerics can be signalled to reactive systems.
    /// </summary>
    public void ReplaceAttribute(Dictionary<string,FloatNumeric> newAttributeNameNumerics) {
        var index = GameComponentsLookup.Attribute;
        var component = (AttributeComponent)CreateComponent(index, typeof(AttributeComponent));
        component.attributeNameNumerics = newAttributeNameNumerics;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing the component does not clear the dictionary; whatever was in it stays reachable
    /// through any other reference to it.
    /// </summary>
    public void RemoveAttribute() {
        RemoveComponent(GameComponentsLookup.Attribute);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// This and the Audio, AudioDeathSource, AudioInjuriedSource and AudioSuffocateSource
    /// components share the same clips and IsDefault shape but each has its own index, so one
    /// entity can hold all five at once, each with its own clip list.
    /// </summary>
    public AudioAttackSourceComponent audioAttackSource { get { return (AudioAttackSourceComponent)GetComponent(GameComponentsLookup.AudioAttackSource); } }
    public bool hasAudioAttackSource { get { return HasComponent(GameComponentsLookup.AudioAttackSource); } }

    /// <summary>
    /// System.String[] and System.Boolean are the same types as string[] and bool; neither the
    /// array nor its length is checked, so an empty array or null is stored as given.
    /// </summary>
    public void AddAudioAttackSource(System.String[] newClips, System.Boolean newIsDefault) {
        var index = GameComponentsLookup.AudioAttackSource;
        var component = (AudioAttackSourceComponent)CreateComponent(index, typeof(AudioAttackSourceComponent));
        component.clips = newClips;
        component.IsDefault = newIsDefault;
        // The flag and the clip names are set before AddComponent so any system reacting to the
        // add already sees both.
        AddComponent(index, component);
    }

    /// <summary>
    /// To change only IsDefault, pass the current clips back, for example
    /// ReplaceAudioAttackSource(audioAttackSource.clips, true), which keeps the clip list and
    /// raises one replaced event.
    /// </summary>
    public void ReplaceAudioAttackSource(System.String[] newClips, System.Boolean newIsDefault) {
        var index = GameComponentsLookup.AudioAttackSource;
        var component = (AudioAttackSourceComponent)CreateComponent(index, typeof(AudioAttackSourceComponent));
        component.clips = newClips;
        component.IsDefault = newIsDefault;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws through Entitas when the component is absent; hasAudioAttackSource is the guard.
    /// </summary>
    public void RemoveAudioAttackSource() {
        RemoveComponent(GameComponentsLookup.AudioAttackSource);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// Same rules as the getter above: audio throws when hasAudio is false.
    /// </summary>
    public AudioComponent audio { get { return (AudioComponent)GetComponent(GameComponentsLookup.Audio); } }
    public bool hasAudio { get { return HasComponent(GameComponentsLookup.Audio); } }

    /// <summary>
    /// Add throws if an Audio component is already present; use ReplaceAudio when the entity may
    /// already have one.
    /// </summary>
    public void AddAudio(System.String[] newClips, System.Boolean newIsDefault) {
        var index = GameComponentsLookup.Audio;
        var component = (AudioComponent)CreateComponent(index, typeof(AudioComponent));
        component.clips = newClips;
        component.IsDefault = newIsDefault;
        AddComponent(index, component);
    }

    /// <summary>
    /// The replacement instance comes from the pool and is fully reset by the two assignments
    /// below, so no clip from the previous component leaks into it.
    /// </summary>
    public void ReplaceAudio(System.String[] newClips, System.Boolean newIsDefault) {
        var index = GameComponentsLookup.Audio;
        var component = (AudioComponent)CreateComponent(index, typeof(AudioComponent));
        component.clips = newClips;
        component.IsDefault = newIsDefault;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Remove returns the instance to the pool; the clips array it referenced is not cleared by
    /// this call.
    /// </summary>
    public void RemoveAudio() {
        RemoveComponent(GameComponentsLookup.Audio);
    }
}
public sealed partial class GameEntity : Entity {

    public AudioDeathSourceComponent audioDeathSource { get { return (AudioDeathSourceComponent)GetComponent(GameComponentsLookup.AudioDeathSource); } }
    /// <summary>
    /// The has check lets death handling skip entities that carry no death clips instead of hitting
    /// the throwing getter.
    /// </summary>
    public bool hasAudioDeathSource { get { return HasComponent(GameComponentsLookup.AudioDeathSource); } }

    /// <summary>
    /// clips and IsDefault are stored exactly as passed; choosing among the clips happens wherever
    /// audioDeathSource is read.
    /// </summary>
    public void AddAudioDeathSource(System.String[] newClips, System.Boolean newIsDefault) {
        var index = GameComponentsLookup.AudioDeathSource;
        var component = (AudioDeathSourceComponent)CreateComponent(index, typeof(AudioDeathSourceComponent));
        component.clips = newClips;
        component.IsDefault = newIsDefault;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace is the safe choice when a death sound set may or may not already be attached, since
    /// it adds when absent.
    /// </summary>
    public void ReplaceAudioDeathSource(System.String[] newClips, System.Boolean newIsDefault) {
        var index = GameComponentsLookup.AudioDeathSource;
        var component = (AudioDeathSourceComponent)CreateComponent(index, typeof(AudioDeathSourceComponent));
        component.clips = newClips;
        component.IsDefault = newIsDefault;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Guard with hasAudioDeathSource; removing an absent component throws.
    /// </summary>
    public void RemoveAudioDeathSource() {
        RemoveComponent(GameComponentsLookup.AudioDeathSource);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// The spelling Injuried is part of the component and index names, so every caller must use it
    /// as written.
    /// </summary>
    public AudioInjuriedSourceComponent audioInjuriedSource { get { return (AudioInjuriedSourceComponent)GetComponent(GameComponentsLookup.AudioInjuriedSource); } }
    public bool hasAudioInjuriedSource { get { return HasComponent(GameComponentsLookup.AudioInjuriedSource); } }

    /// <summary>
    /// AddAudioInjuriedSource throws when the entity already carries this component; the index is
    /// separate from the death and suffocate sounds.
    /// </summary>
    public void AddAudioInjuriedSource(System.String[] newClips, System.Boolean newIsDefault) {
        var index = GameComponentsLookup.AudioInjuriedSource;
        var component = (AudioInjuriedSourceComponent)CreateComponent(index, typeof(AudioInjuriedSourceComponent));
        component.clips = newClips;
        component.IsDefault = newIsDefault;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing swaps the whole component, so both clips and IsDefault must be supplied even when
    /// only one changes.
    /// </summary>
    public void ReplaceAudioInjuriedSource(System.String[] newClips, System.Boolean newIsDefault) {
        var index = GameComponentsLookup.AudioInjuriedSource;
        var component = (AudioInjuriedSourceComponent)CreateComponent(index, typeof(AudioInjuriedSourceComponent));
        component.clips = newClips;
        component.IsDefault = newIsDefault;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when absent; check hasAudioInjuriedSource first.
    /// </summary>
    public void RemoveAudioInjuriedSource() {
        RemoveComponent(GameComponentsLookup.AudioInjuriedSource);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// audioSuffocateSource throws unless hasAudioSuffocateSource is true.
    /// </summary>
    public AudioSuffocateSourceComponent audioSuffocateSource { get { return (AudioSuffocateSourceComponent)GetComponent(GameComponentsLookup.AudioSuffocateSource); } }
    public bool hasAudioSuffocateSource { get { return HasComponent(GameComponentsLookup.AudioSuffocateSource); } }

    /// <summary>
    /// Same two fields as the other audio components, stored without validation at the suffocate
    /// index.
    /// </summary>
    public void AddAudioSuffocateSource(System.String[] newClips, System.Boolean newIsDefault) {
        var index = GameComponentsLookup.AudioSuffocateSource;
        var component = (AudioSuffocateSourceComponent)CreateComponent(index, typeof(AudioSuffocateSourceComponent));
        component.clips = newClips;
        component.IsDefault = newIsDefault;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds when absent and otherwise takes the place of the existing suffocate sounds.
    /// </summary>
    public void ReplaceAudioSuffocateSource(System.String[] newClips, System.Boolean newIsDefault) {
        var index = GameComponentsLookup.AudioSuffocateSource;
        var component = (AudioSuffocateSourceComponent)CreateComponent(index, typeof(AudioSuffocateSourceComponent));
        component.clips = newClips;
        component.IsDefault = newIsDefault;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removal returns the instance to the pool; guard with the has check.
    /// </summary>
    public void RemoveAudioSuffocateSource() {
        RemoveComponent(GameComponentsLookup.AudioSuffocateSource);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// BackgroundMaterial and WallMaterials are Unity objects; once destroyed they compare equal to
    /// null under Unity's overloaded equality, so readers should test them rather than rely on the
    /// reference alone.
    /// </summary>
    public BackdropComponent backdrop { get { return (BackdropComponent)GetComponent(GameComponentsLookup.Backdrop); } }
    public bool hasBackdrop { get { return HasComponent(GameComponentsLookup.Backdrop); } }

    /// <summary>
    /// WallMaterials is not checked for length or null entries; an empty array is stored as given.
    /// </summary>
    public void AddBackdrop(Material newBackgroundMaterial, Material[] newWallMaterials) {
        var index = GameComponentsLookup.Backdrop;
        var component = (BackdropComponent)CreateComponent(index, typeof(BackdropComponent));
        component.BackgroundMaterial = newBackgroundMaterial;
        component.WallMaterials = newWallMaterials;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace with new materials fires one replaced event covering both the background and the
    /// walls together.
    /// </summary>
    public void ReplaceBackdrop(Material newBackgroundMaterial, Material[] newWallMaterials) {
        var index = GameComponentsLookup.Backdrop;
        var component = (BackdropComponent)CreateComponent(index, typeof(BackdropComponent));
        component.BackgroundMaterial = newBackgroundMaterial;
        component.WallMaterials = newWallMaterials;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing the backdrop does not destroy the Material objects it referred to.
    /// </summary>
    public void RemoveBackdrop() {
        RemoveComponent(GameComponentsLookup.Backdrop);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// Holds a flag and the IBehaviorTree it governs together, so both change through one Add or
    /// Replace call.
    /// </summary>
    public BehaviorTreeComponent behaviorTree { get { return (BehaviorTreeComponent)GetComponent(GameComponentsLookup.BehaviorTree); } }
    public bool hasBehaviorTree { get { return HasComponent(GameComponentsLookup.BehaviorTree); } }

    /// <summary>
    /// IsEnable and the tree are independent values; AddBehaviorTree(false, tree) attaches a tree
    /// that starts disabled.
    /// </summary>
    public void AddBehaviorTree(System.Boolean newIsEnable, IBehaviorTree newBehaviorTree) {
        var index = GameComponentsLookup.BehaviorTree;
        var component = (BehaviorTreeComponent)CreateComponent(index, typeof(BehaviorTreeComponent));
        component.IsEnable = newIsEnable;
        component.BehaviorTree = newBehaviorTree;
        AddComponent(index, component);
    }

    /// <summary>
    /// To toggle only the flag keep the tree, for example
    /// ReplaceBehaviorTree(!behaviorTree.IsEnable, behaviorTree.BehaviorTree), which swaps in a new
    /// pooled component carrying the same tree reference.
    /// </summary>
    public void ReplaceBehaviorTree(System.Boolean newIsEnable, IBehaviorTree newBehaviorTree) {
        var index = GameComponentsLookup.BehaviorTree;
        var component = (BehaviorTreeComponent)CreateComponent(index, typeof(BehaviorTreeComponent));
        component.IsEnable = newIsEnable;
        component.BehaviorTree = newBehaviorTree;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when absent; removing the component drops the tree reference it held.
    /// </summary>
    public void RemoveBehaviorTree() {
        RemoveComponent(GameComponentsLookup.BehaviorTree);
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// One static instance serves every entity that has the flag, so any state put on it would be
    /// seen by all of them; the partial declarations that omit ": Entity" still belong to the same
    /// class deriving from Entity.
    /// </summary>
    static readonly BlackBrickComponent blackBrickComponent = new BlackBrickComponent();

    /// <summary>
    /// The getter is only a presence test: true when the BlackBrick slot is filled.
    /// </summary>
    public bool isBlackBrick {
        get { return HasComponent(GameComponentsLookup.BlackBrick); }
        set {
            // Comparing with the current state makes repeated sets no-ops: isBlackBrick = true
            // twice adds once, and false on an entity without the flag does nothing, where a
            // direct AddComponent or RemoveComponent would throw.
            if (value != isBlackBrick) {
                var index = GameComponentsLookup.BlackBrick;
                if (value) {
                    // Passes the shared instance straight to AddComponent instead of drawing one
                    // from the pool, since there are no fields to fill.
                    AddComponent(index, blackBrickComponent);
                } else {
                    // Only reached when the flag is present, so RemoveComponent cannot throw for a
                    // missing component here.
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// Creator is a plain reference to another GameEntity; Entitas contexts reuse destroyed
    /// entities, so a reader that needs the original creator should check that entity is still the
    /// same one before use.
    /// </summary>
    public BulletComponent bullet { get { return (BulletComponent)GetComponent(GameComponentsLookup.Bullet); } }
    public bool hasBullet { get { return HasComponent(GameComponentsLookup.Bullet); } }

    /// <summary>
    /// Nothing rejects null or the bullet itself as its creator; the reference is stored as given.
    /// </summary>
    public void AddBullet(GameEntity newCreator) {
        var index = GameComponentsLookup.Bullet;
        var component = (BulletComponent)CreateComponent(index, typeof(BulletComponent));
        component.Creator = newCreator;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace lets a bullet be handed to a new creator while raising one replaced event.
    /// </summary>
    public void ReplaceBullet(GameEntity newCreator) {
        var index = GameComponentsLookup.Bullet;
        var component = (BulletComponent)CreateComponent(index, typeof(BulletComponent));
        component.Creator = newCreator;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing Bullet does not touch the creator entity.
    /// </summary>
    public void RemoveBullet() {
        RemoveComponent(GameComponentsLookup.Bullet);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// camera throws unless hasCamera is true; MinWidth and MaxWidth are read as a pair from the
    /// same component.
    /// </summary>
    public CameraComponent camera { get { return (CameraComponent)GetComponent(GameComponentsLookup.Camera); } }
    public bool hasCamera { get { return HasComponent(GameComponentsLookup.Camera); } }

    /// <summary>
    /// No ordering is enforced between the two widths: AddCamera(10f, 5f) stores MinWidth 10 and
    /// MaxWidth 5 as given.
    /// </summary>
    public void AddCamera(System.Single newMinWidth, System.Single newMaxWidth) {
        var index = GameComponentsLookup.Camera;
        var component = (CameraComponent)CreateComponent(index, typeof(CameraComponent));
        component.MinWidth = newMinWidth;
        component.MaxWidth = newMaxWidth;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both bounds must be passed even when only one changes, because the whole component is
    /// swapped.
    /// </summary>
    public void ReplaceCamera(System.Single newMinWidth, System.Single newMaxWidth) {
        var index = GameComponentsLookup.Camera;
        var component = (CameraComponent)CreateComponent(index, typeof(CameraComponent));
        component.MinWidth = newMinWidth;
        component.MaxWidth = newMaxWidth;
        ReplaceComponent(index, component);
    }

    public void RemoveCamera() {
        RemoveComponent(GameComponentsLookup.Camera);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// Pairs a Rigidbody2D with a ColliderDetection object so both are replaced together and never
    /// drift apart.
    /// </summary>
    public ColliderDetectionComponent colliderDetection { get { return (ColliderDetectionComponent)GetComponent(GameComponentsLookup.ColliderDetection); } }
    public bool hasColliderDetection { get { return HasComponent(GameComponentsLookup.ColliderDetection); } }

    /// <summary>
    /// Neither reference is checked; a null Rigidbody2D is stored as given.
    /// </summary>
    public void AddColliderDetection(Rigidbody2D newRigidbody2D, ColliderDetection newDetection) {
        var index = GameComponentsLookup.ColliderDetection;
        var component = (ColliderDetectionComponent)CreateComponent(index, typeof(ColliderDetectionComponent));
        component.Rigidbody2D = newRigidbody2D;
        component.Detection = newDetection;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with the same Rigidbody2D and a new ColliderDetection keeps the body while
    /// swapping the detection object.
    /// </summary>
    public void ReplaceColliderDetection(Rigidbody2D newRigidbody2D, ColliderDetection newDetection) {
        var index = GameComponentsLookup.ColliderDetection;
        var component = (ColliderDetectionComponent)CreateComponent(index, typeof(ColliderDetectionComponent));
        component.Rigidbody2D = newRigidbody2D;
        component.Detection = newDetection;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removal drops both references at once.
    /// </summary>
    public void RemoveColliderDetection() {
        RemoveComponent(GameComponentsLookup.ColliderDetection);
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Shared instance, toggled through isControllable; which entities the player controls is
    /// decided by presence of this index alone.
    /// </summary>
    static readonly ControllableComponent controllableComponent = new ControllableComponent();

    public bool isControllable {
        get { return HasComponent(GameComponentsLookup.Controllable); }
        set {
            // Same guard as the other flags: setting the current state again changes nothing and
            // raises no event.
            if (value != isControllable) {
                var index = GameComponentsLookup.Controllable;
                if (value) {
                    AddComponent(index, controllableComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Another shared marker instance, attached and detached through isDeleteOnExit.
    /// </summary>
    static readonly DeleteOnExitComponent deleteOnExitComponent = new DeleteOnExitComponent();

    public bool isDeleteOnExit {
        get { return HasComponent(GameComponentsLookup.DeleteOnExit); }
        set {
            // Setting isDeleteOnExit = false on an entity without the flag is a no-op rather than
            // an error.
            if (value != isDeleteOnExit) {
                var index = GameComponentsLookup.DeleteOnExit;
                if (value) {
                    AddComponent(index, deleteOnExitComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// Floor and Distance are two independent ints stored together at the Depth index.
    /// </summary>
    public DepthComponent depth { get { return (DepthComponent)GetComponent(GameComponentsLookup.Depth); } }
    public bool hasDepth { get { return HasComponent(GameComponentsLookup.Depth); } }

    /// <summary>
    /// No range is checked; negative values are stored as given.
    /// </summary>
    public void AddDepth(System.Int32 newFloor, System.Int32 newDistance) {
        var index = GameComponentsLookup.Depth;
        var component = (DepthComponent)CreateComponent(index, typeof(DepthComponent));
        component.Floor = newFloor;
        component.Distance = newDistance;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call draws a fresh pooled instance, so changing Distance alone still means passing the
    /// current Floor, for example ReplaceDepth(depth.Floor, depth.Distance + 1).
    /// </summary>
    public void ReplaceDepth(System.Int32 newFloor, System.Int32 newDistance) {
        var index = GameComponentsLookup.Depth;
        var component = (DepthComponent)CreateComponent(index, typeof(DepthComponent));
        component.Floor = newFloor;
        component.Distance = newDistance;
        ReplaceComponent(index, component);
    }

    public void RemoveDepth() {
        RemoveComponent(GameComponentsLookup.Depth);
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Setting isDestroy = true only attaches the marker; the entity stays in its context until
    /// some code calls Destroy on it.
    /// </summary>
    static readonly DestroyComponent destroyComponent = new DestroyComponent();

    public bool isDestroy {
        get { return HasComponent(GameComponentsLookup.Destroy); }
        set {
            // The guard keeps a second isDestroy = true from throwing, so several systems may mark
            // the same entity in one frame.
            if (value != isDestroy) {
                var index = GameComponentsLookup.Destroy;
                if (value) {
                    AddComponent(index, destroyComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Shared instance for the Drill marker; presence is the only information it carries.
    /// </summary>
    static readonly DrillComponent drillComponent = new DrillComponent();

    public bool isDrill {
        get { return HasComponent(GameComponentsLookup.Drill); }
        set {
            if (value != isDrill) {
                var index = GameComponentsLookup.Drill;
                if (value) {
                    AddComponent(index, drillComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Shared instance for the Drone marker, toggled through isDrone.
    /// </summary>
    static readonly DroneComponent droneComponent = new DroneComponent();

    public bool isDrone {
        get { return HasComponent(GameComponentsLookup.Drone); }
        set {
            // Setting the same value twice changes nothing, so isDrone can be set unconditionally.
            if (value != isDrone) {
                var index = GameComponentsLookup.Drone;
                if (value) {
                    AddComponent(index, droneComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// falling throws unless hasFalling is true; Speed is the only field.
    /// </summary>
    public FallingComponent falling { get { return (FallingComponent)GetComponent(GameComponentsLookup.Falling); } }
    public bool hasFalling { get { return HasComponent(GameComponentsLookup.Falling); } }

    /// <summary>
    /// Speed is stored as given; zero or negative values are not rejected.
    /// </summary>
    public void AddFalling(System.Single newSpeed) {
        var index = GameComponentsLookup.Falling;
        var component = (FallingComponent)CreateComponent(index, typeof(FallingComponent));
        component.Speed = newSpeed;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing Speed each step through ReplaceFalling raises a replaced event every time, even
    /// when the value is unchanged.
    /// </summary>
    public void ReplaceFalling(System.Single newSpeed) {
        var index = GameComponentsLookup.Falling;
        var component = (FallingComponent)CreateComponent(index, typeof(FallingComponent));
        component.Speed = newSpeed;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Remove throws if the entity is not falling; check hasFalling first.
    /// </summary>
    public void RemoveFalling() {
        RemoveComponent(GameComponentsLookup.Falling);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// Bricks and Placements are int lists and NavigationTable is a rectangular two-dimensional
    /// GameObject array, all stored together at the Floor index.
    /// </summary>
    public FloorComponent floor { get { return (FloorComponent)GetComponent(GameComponentsLookup.Floor); } }
    public bool hasFloor { get { return HasComponent(GameComponentsLookup.Floor); } }

    /// <summary>
    /// Nothing ties the list lengths to the table's dimensions; any sizes, including empty lists,
    /// are stored as given.
    /// </summary>
    public void AddFloor(List<System.Int32> newBricks, List<System.Int32> newPlacements, GameObject[,] newNavigationTable) {
        var index = GameComponentsLookup.Floor;
        var component = (FloorComponent)CreateComponent(index, typeof(FloorComponent));
        component.Bricks = newBricks;
        component.Placements = newPlacements;
        component.NavigationTable = newNavigationTable;
        AddComponent(index, component);
    }

    /// <summary>
    /// Edits made inside the lists or table after this call raise no event; only ReplaceFloor
    /// notifies reactive systems.
    /// </summary>
    public void ReplaceFloor(List<System.Int32> newBricks, List<System.Int32> newPlacements, GameObject[,] newNavigationTable) {
        var index = GameComponentsLookup.Floor;
        var component = (FloorComponent)CreateComponent(index, typeof(FloorComponent));
        component.Bricks = newBricks;
        component.Placements = newPlacements;
        component.NavigationTable = newNavigationTable;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removal leaves the GameObjects in NavigationTable alive; it only drops the references.
    /// </summary>
    public void RemoveFloor() {
        RemoveComponent(GameComponentsLookup.Floor);
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Shared instance for the FlyingMonster marker.
    /// </summary>
    static readonly FlyingMonsterComponent flyingMonsterComponent = new FlyingMonsterComponent();

    public bool isFlyingMonster {
        get { return HasComponent(GameComponentsLookup.FlyingMonster); }
        set {
            if (value != isFlyingMonster) {
                var index = GameComponentsLookup.FlyingMonster;
                if (value) {
                    AddComponent(index, flyingMonsterComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// gameBoard throws unless hasGameBoard is true; SerialNumber, Columns and Gap are read
    /// together.
    /// </summary>
    public GameBoardComponent gameBoard { get { return (GameBoardComponent)GetComponent(GameComponentsLookup.GameBoard); } }
    public bool hasGameBoard { get { return HasComponent(GameComponentsLookup.GameBoard); } }

    /// <summary>
    /// Columns and Gap are not checked; AddGameBoard(1, 0, 0) stores zero columns as given.
    /// </summary>
    public void AddGameBoard(System.Int32 newSerialNumber, System.Int32 newColumns, System.Int32 newGap) {
        var index = GameComponentsLookup.GameBoard;
        var component = (GameBoardComponent)CreateComponent(index, typeof(GameBoardComponent));
        component.SerialNumber = newSerialNumber;
        component.Columns = newColumns;
        component.Gap = newGap;
        AddComponent(index, component);
    }

    /// <summary>
    /// All three values must be supplied on every replace, since a fresh pooled instance takes the
    /// old one's place.
    /// </summary>
    public void ReplaceGameBoard(System.Int32 newSerialNumber, System.Int32 newColumns, System.Int32 newGap) {
        var index = GameComponentsLookup.GameBoard;
        var component = (GameBoardComponent)CreateComponent(index, typeof(GameBoardComponent));
        component.SerialNumber = newSerialNumber;
        component.Columns = newColumns;
        component.Gap = newGap;
        ReplaceComponent(index, component);
    }

    public void RemoveGameBoard() {
        RemoveComponent(GameComponentsLookup.GameBoard);
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Shared instance for the GoldBrick marker, toggled through isGoldBrick.
    /// </summary>
    static readonly GoldBrickComponent goldBrickComponent = new GoldBrickComponent();

    public bool isGoldBrick {
        get { return HasComponent(GameComponentsLookup.GoldBrick); }
        set {
            if (value != isGoldBrick) {
                var index = GameComponentsLookup.GoldBrick;
                if (value) {
                    AddComponent(index, goldBrickComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// gold throws unless hasGold is true, so adding to a total needs that check first.
    /// </summary>
    public GoldComponent gold { get { return (GoldComponent)GetComponent(GameComponentsLookup.Gold); } }
    public bool hasGold { get { return HasComponent(GameComponentsLookup.Gold); } }

    /// <summary>
    /// Value is stored as given; negative amounts are not rejected.
    /// </summary>
    public void AddGold(System.Int32 newValue) {
        var index = GameComponentsLookup.Gold;
        var component = (GoldComponent)CreateComponent(index, typeof(GoldComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Increments go through a new instance: with gold.Value 10, ReplaceGold(gold.Value + 5) stores
    /// 15 and raises one replaced event.
    /// </summary>
    public void ReplaceGold(System.Int32 newValue) {
        var index = GameComponentsLookup.Gold;
        var component = (GoldComponent)CreateComponent(index, typeof(GoldComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when the entity holds no gold component.
    /// </summary>
    public void RemoveGold() {
        RemoveComponent(GameComponentsLookup.Gold);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// Numbering, Name, Grade and Description are four independent fields read from one component.
    /// </summary>
    public InformationComponent information { get { return (InformationComponent)GetComponent(GameComponentsLookup.Information); } }
    public bool hasInformation { get { return HasComponent(GameComponentsLookup.Information); } }

    /// <summary>
    /// Strings are stored as given; empty or null text is not rejected and Grade has no range
    /// check.
    /// </summary>
    public void AddInformation(System.String newNumbering, System.String newName, System.Int32 newGrade, System.String newDescription) {
        var index = GameComponentsLookup.Information;
        var component = (InformationComponent)CreateComponent(index, typeof(InformationComponent));
        component.Numbering = newNumbering;
        component.Name = newName;
        component.Grade = newGrade;
        component.Description = newDescription;
        AddComponent(index, component);
    }

    /// <summary>
    /// Every field must be passed again on replace, even to change only Grade.
    /// </summary>
    public void ReplaceInformation(System.String newNumbering, System.String newName, System.Int32 newGrade, System.String newDescription) {
        var index = GameComponentsLookup.Information;
        var component = (InformationComponent)CreateComponent(index, typeof(InformationComponent));
        component.Numbering = newNumbering;
        component.Name = newName;
        component.Grade = newGrade;
        component.Description = newDescription;
        ReplaceComponent(index, component);
    }

    public void RemoveInformation() {
        RemoveComponent(GameComponentsLookup.Information);
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Shared instance for the Input marker; presence is checked through isInput.
    /// </summary>
    static readonly InputComponent inputComponent = new InputComponent();

    public bool isInput {
        get { return HasComponent(GameComponentsLookup.Input); }
        set {
            if (value != isInput) {
                var index = GameComponentsLookup.Input;
                if (value) {
                    AddComponent(index, inputComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Shared instance for the Monster marker; it can sit alongside the FlyingMonster and
    /// RangedMonster markers, since each has its own index.
    /// </summary>
    static readonly MonsterComponent monsterComponent = new MonsterComponent();

    public bool isMonster {
        get { return HasComponent(GameComponentsLookup.Monster); }
        set {
            if (value != isMonster) {
                var index = GameComponentsLookup.Monster;
                if (value) {
                    AddComponent(index, monsterComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// Holds one MouseDetection object at its own index; mouseDetection throws unless
    /// hasMouseDetection is true.
    /// </summary>
    public MouseDetectionComponent mouseDetection { get { return (MouseDetectionComponent)GetComponent(GameComponentsLookup.MouseDetection); } }
    public bool hasMouseDetection { get { return HasComponent(GameComponentsLookup.MouseDetection); } }

    /// <summary>
    /// Null is stored as given.
    /// </summary>
    public void AddMouseDetection(MouseDetection newDetection) {
        var index = GameComponentsLookup.MouseDetection;
        var component = (MouseDetectionComponent)CreateComponent(index, typeof(MouseDetectionComponent));
        component.Detection = newDetection;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing swaps in a new component, so readers that cached the old component keep the old
    /// detection object.
    /// </summary>
    public void ReplaceMouseDetection(MouseDetection newDetection) {
        var index = GameComponentsLookup.MouseDetection;
        var component = (MouseDetectionComponent)CreateComponent(index, typeof(MouseDetectionComponent));
        component.Detection = newDetection;
        ReplaceComponent(index, component);
    }

    public void RemoveMouseDetection() {
        RemoveComponent(GameComponentsLookup.MouseDetection);
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Shared instance for the OrdinaryBrick marker.
    /// </summary>
    static readonly OrdinaryBrickComponent ordinaryBrickComponent = new OrdinaryBrickComponent();

    public bool isOrdinaryBrick {
        get { return HasComponent(GameComponentsLookup.OrdinaryBrick); }
        set {
            if (value != isOrdinaryBrick) {
                var index = GameComponentsLookup.OrdinaryBrick;
                if (value) {
                    AddComponent(index, ordinaryBrickComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Shared instance for the OxygenBrick marker; the brick markers use separate indices, so
    /// nothing here stops one entity holding two kinds at once.
    /// </summary>
    static readonly OxygenBrickComponent oxygenBrickComponent = new OxygenBrickComponent();

    public bool isOxygenBrick {
        get { return HasComponent(GameComponentsLookup.OxygenBrick); }
        set {
            if (value != isOxygenBrick) {
                var index = GameComponentsLookup.OxygenBrick;
                if (value) {
                    AddComponent(index, oxygenBrickComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// position throws unless hasPosition is true; x and y are read from one component.
    /// </summary>
    public PositionComponent position { get { return (PositionComponent)GetComponent(GameComponentsLookup.Position); } }
    public bool hasPosition { get { return HasComponent(GameComponentsLookup.Position); } }

    /// <summary>
    /// Both coordinates are floats stored as given.
    /// </summary>
    public void AddPosition(System.Single newX, System.Single newY) {
        var index = GameComponentsLookup.Position;
        var component = (PositionComponent)CreateComponent(index, typeof(PositionComponent));
        component.x = newX;
        component.y = newY;
        AddComponent(index, component);
    }

    /// <summary>
    /// Moving goes through a fresh pooled instance: from x 2 and y 3, ReplacePosition(position.x +
    /// 1f, position.y) stores x 3 and y 3 and raises one replaced event.
    /// </summary>
    public void ReplacePosition(System.Single newX, System.Single newY) {
        var index = GameComponentsLookup.Position;
        var component = (PositionComponent)CreateComponent(index, typeof(PositionComponent));
        component.x = newX;
        component.y = newY;
        ReplaceComponent(index, component);
    }

    public void RemovePosition() {
        RemoveComponent(GameComponentsLookup.Position);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// BricksTable and PlacementsTable map enum values to float weights; this component only stores
    /// them.
    /// </summary>
    public ProbabilityTableComponent probabilityTable { get { return (ProbabilityTableComponent)GetComponent(GameComponentsLookup.ProbabilityTable); } }
    public bool hasProbabilityTable { get { return HasComponent(GameComponentsLookup.ProbabilityTable); } }

    /// <summary>
    /// The weights are not normalised or checked to sum to any total, and missing enum keys are
    /// allowed.
    /// </summary>
    public void AddProbabilityTable(Dictionary<BricksEnum,System.Single> newBricksTable, Dictionary<PlacementsEnum,System.Single> newPlacementsTable) {
        var index = GameComponentsLookup.ProbabilityTable;
        var component = (ProbabilityTableComponent)CreateComponent(index, typeof(ProbabilityTableComponent));
        component.BricksTable = newBricksTable;
        component.PlacementsTable = newPlacementsTable;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing one table still needs the other passed back, since both live in the one component.
    /// </summary>
    public void ReplaceProbabilityTable(Dictionary<BricksEnum,System.Single> newBricksTable, Dictionary<PlacementsEnum,System.Single> newPlacementsTable) {
        var index = GameComponentsLookup.ProbabilityTable;
        var component = (ProbabilityTableComponent)CreateComponent(index, typeof(ProbabilityTableComponent));
        component.BricksTable = newBricksTable;
        component.PlacementsTable = newPlacementsTable;
        ReplaceComponent(index, component);
    }

    public void RemoveProbabilityTable() {
        RemoveComponent(GameComponentsLookup.ProbabilityTable);
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Shared instance for the RangedMonster marker.
    /// </summary>
    static readonly RangedMonsterComponent rangedMonsterComponent = new RangedMonsterComponent();

    public bool isRangedMonster {
        get { return HasComponent(GameComponentsLookup.RangedMonster); }
        set {
            if (value != isRangedMonster) {
                var index = GameComponentsLookup.RangedMonster;
                if (value) {
                    AddComponent(index, rangedMonsterComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// Material and Value are stored together; shield throws unless hasShield is true.
    /// </summary>
    public ShieldComponent shield { get { return (ShieldComponent)GetComponent(GameComponentsLookup.Shield); } }
    public bool hasShield { get { return HasComponent(GameComponentsLookup.Shield); } }

    /// <summary>
    /// Value is a float stored as given; zero or negative values are not rejected.
    /// </summary>
    public void AddShield(Material newMaterial, System.Single newValue) {
        var index = GameComponentsLookup.Shield;
        var component = (ShieldComponent)CreateComponent(index, typeof(ShieldComponent));
        component.Material = newMaterial;
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Lowering the shield means a replace with the current material, for example
    /// ReplaceShield(shield.Material, shield.Value - 1f).
    /// </summary>
    public void ReplaceShield(Material newMaterial, System.Single newValue) {
        var index = GameComponentsLookup.Shield;
        var component = (ShieldComponent)CreateComponent(index, typeof(ShieldComponent));
        component.Material = newMaterial;
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveShield() {
        RemoveComponent(GameComponentsLookup.Shield);
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Shared instance for the Shock marker, toggled through isShock.
    /// </summary>
    static readonly ShockComponent shockComponent = new ShockComponent();

    public bool isShock {
        get { return HasComponent(GameComponentsLookup.Shock); }
        set {
            if (value != isShock) {
                var index = GameComponentsLookup.Shock;
                if (value) {
                    AddComponent(index, shockComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// Effects, Pos and Parent describe one effect request; the SpecialEffectDeath and
    /// SpecialEffectInjuried components have the same shape at separate indices.
    /// </summary>
    public SpecialEffectComponent specialEffect { get { return (SpecialEffectComponent)GetComponent(GameComponentsLookup.SpecialEffect); } }
    public bool hasSpecialEffect { get { return HasComponent(GameComponentsLookup.SpecialEffect); } }

    /// <summary>
    /// Vector2 is a struct, so Pos receives a copy of the caller's vector, while Effects and Parent
    /// are references.
    /// </summary>
    public void AddSpecialEffect(System.String[] newEffects, Vector2 newPos, Transform newParent) {
        var index = GameComponentsLookup.SpecialEffect;
        var component = (SpecialEffectComponent)CreateComponent(index, typeof(SpecialEffectComponent));
        component.Effects = newEffects;
        component.Pos = newPos;
        component.Parent = newParent;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace rather than Add when an effect request may already be pending on the entity.
    /// </summary>
    public void ReplaceSpecialEffect(System.String[] newEffects, Vector2 newPos, Transform newParent) {
        var index = GameComponentsLookup.SpecialEffect;
        var component = (SpecialEffectComponent)CreateComponent(index, typeof(SpecialEffectComponent));
        component.Effects = newEffects;
        component.Pos = newPos;
        component.Parent = newParent;
        ReplaceComponent(index, component);
    }

    public void RemoveSpecialEffect() {
        RemoveComponent(GameComponentsLookup.SpecialEffect);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// specialEffectDeath throws unless hasSpecialEffectDeath is true.
    /// </summary>
    public SpecialEffectDeathComponent specialEffectDeath { get { return (SpecialEffectDeathComponent)GetComponent(GameComponentsLookup.SpecialEffectDeath); } }
    public bool hasSpecialEffectDeath { get { return HasComponent(GameComponentsLookup.SpecialEffectDeath); } }

    /// <summary>
    /// The effects array and parent Transform are stored without checks; a null Parent is kept as
    /// null.
    /// </summary>
    public void AddSpecialEffectDeath(System.String[] newEffects, Vector2 newPos, Transform newParent) {
        var index = GameComponentsLookup.SpecialEffectDeath;
        var component = (SpecialEffectDeathComponent)CreateComponent(index, typeof(SpecialEffectDeathComponent));
        component.Effects = newEffects;
        component.Pos = newPos;
        component.Parent = newParent;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call swaps the whole component and raises one replaced event.
    /// </summary>
    public void ReplaceSpecialEffectDeath(System.String[] newEffects, Vector2 newPos, Transform newParent) {
        var index = GameComponentsLookup.SpecialEffectDeath;
        var component = (SpecialEffectDeathComponent)CreateComponent(index, typeof(SpecialEffectDeathComponent));
        component.Effects = newEffects;
        component.Pos = newPos;
        component.Parent = newParent;
        ReplaceComponent(index, component);
    }

    public void RemoveSpecialEffectDeath() {
        RemoveComponent(GameComponentsLookup.SpecialEffectDeath);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// The Injuried spelling is part of the names here too and must be used as written.
    /// </summary>
    public SpecialEffectInjuriedComponent specialEffectInjuried { get { return (SpecialEffectInjuriedComponent)GetComponent(GameComponentsLookup.SpecialEffectInjuried); } }
    public bool hasSpecialEffectInjuried { get { return HasComponent(GameComponentsLookup.SpecialEffectInjuried); } }

    /// <summary>
    /// Add throws if the entity already has this component; Replace does not.
    /// </summary>
    public void AddSpecialEffectInjuried(System.String[] newEffects, Vector2 newPos, Transform newParent) {
        var index = GameComponentsLookup.SpecialEffectInjuried;
        var component = (SpecialEffectInjuriedComponent)CreateComponent(index, typeof(SpecialEffectInjuriedComponent));
        component.Effects = newEffects;
        component.Pos = newPos;
        component.Parent = newParent;
        AddComponent(index, component);
    }

    /// <summary>
    /// Pos is copied again into the new pooled instance.
    /// </summary>
    public void ReplaceSpecialEffectInjuried(System.String[] newEffects, Vector2 newPos, Transform newParent) {
        var index = GameComponentsLookup.SpecialEffectInjuried;
        var component = (SpecialEffectInjuriedComponent)CreateComponent(index, typeof(SpecialEffectInjuriedComponent));
        component.Effects = newEffects;
        component.Pos = newPos;
        component.Parent = newParent;
        ReplaceComponent(index, component);
    }

    public void RemoveSpecialEffectInjuried() {
        RemoveComponent(GameComponentsLookup.SpecialEffectInjuried);
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Shared instance for the Spikeweed marker.
    /// </summary>
    static readonly SpikeweedComponent spikeweedComponent = new SpikeweedComponent();

    public bool isSpikeweed {
        get { return HasComponent(GameComponentsLookup.Spikeweed); }
        set {
            if (value != isSpikeweed) {
                var index = GameComponentsLookup.Spikeweed;
                if (value) {
                    AddComponent(index, spikeweedComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Shared instance for the ToxicBrick marker.
    /// </summary>
    static readonly ToxicBrickComponent toxicBrickComponent = new ToxicBrickComponent();

    public bool isToxicBrick {
        get { return HasComponent(GameComponentsLookup.ToxicBrick); }
        set {
            if (value != isToxicBrick) {
                var index = GameComponentsLookup.ToxicBrick;
                if (value) {
                    AddComponent(index, toxicBrickComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity {

    /// <summary>
    /// Shared instance for the UnknownBrick marker, toggled through isUnknownBrick.
    /// </summary>
    static readonly UnknownBrickComponent unknownBrickComponent = new UnknownBrickComponent();

    public bool isUnknownBrick {
        get { return HasComponent(GameComponentsLookup.UnknownBrick); }
        set {
            if (value != isUnknownBrick) {
                var index = GameComponentsLookup.UnknownBrick;
                if (value) {
                    AddComponent(index, unknownBrickComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// Links the entity to one Unity GameObject; view throws unless hasView is true.
    /// </summary>
    public ViewComponent view { get { return (ViewComponent)GetComponent(GameComponentsLookup.View); } }
    public bool hasView { get { return HasComponent(GameComponentsLookup.View); } }

    /// <summary>
    /// Null is stored as given; a destroyed GameObject later compares equal to null under Unity's
    /// equality.
    /// </summary>
    public void AddView(GameObject newGameObject) {
        var index = GameComponentsLookup.View;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.GameObject = newGameObject;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing points the entity at another GameObject but does not destroy the previous one.
    /// </summary>
    public void ReplaceView(GameObject newGameObject) {
        var index = GameComponentsLookup.View;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.GameObject = newGameObject;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing the view does not destroy the GameObject it referred to.
    /// </summary>
    public void RemoveView() {
        RemoveComponent(GameComponentsLookup.View);
    }
}
public sealed partial class GameEntity : Entity {

    /// <summary>
    /// value is the parent Transform and EntityPool maps int keys to GameEntity references.
    /// </summary>
    public ViewContainerComponent viewContainer { get { return (ViewContainerComponent)GetComponent(GameComponentsLookup.ViewContainer); } }
    public bool hasViewContainer { get { return HasComponent(GameComponentsLookup.ViewContainer); } }

    /// <summary>
    /// Both are stored as given; adding entries to EntityPool later raises no Entitas event.
    /// </summary>
    public void AddViewContainer(Transform newValue, Dictionary<System.Int32,GameEntity> newEntityPool) {
        var index = GameComponentsLookup.ViewContainer;
        var component = (ViewContainerComponent)CreateComponent(index, typeof(ViewContainerComponent));
        component.value = newValue;
        component.EntityPool = newEntityPool;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace with the same Transform and a new dictionary swaps the pool while raising one
    /// replaced event.
    /// </summary>
    public void ReplaceViewContainer(Transform newValue, Dictionary<System.Int32,GameEntity> newEntityPool) {
        var index = GameComponentsLookup.ViewContainer;
        var component = (ViewContainerComponent)CreateComponent(index, typeof(ViewContainerComponent));
        component.value = newValue;
        component.EntityPool = newEntityPool;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removal drops both references without touching the pooled entities themselves.
    /// </summary>
    public void RemoveViewContainer() {
        RemoveComponent(GameComponentsLookup.ViewContainer);
    }
}
