// Small working replacement of the Entitas ECS: the interfaces, the group event delegate,
// ContextInfo, EntitasException and SafeAERC.
using System;

namespace Entitas
{
    /// <summary>Marks a data class attached to an entity at a component index.</summary>
    public interface IComponent
    {
    }

    /// <summary>An entity: a numbered set of component slots.</summary>
    public interface IEntity
    {
        bool isEnabled { get; }

        bool HasComponent(int index);
    }

    /// <summary>A context that can be reset (all entities destroyed, creation index restarted).</summary>
    public interface IContext
    {
        void Reset();
    }

    /// <summary>A context of one entity type; hands out groups.</summary>
    public interface IContext<TEntity> : IContext where TEntity : class, IEntity
    {
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    /// <summary>The set of all contexts of a game.</summary>
    public interface IContexts
    {
        IContext[] allContexts { get; }
    }

    /// <summary>Raised by a group; component is the one added or removed (the new one on a replace).</summary>
    public delegate void GroupChanged<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent component)
        where TEntity : class, IEntity;

    /// <summary>The live set of a context's entities that match a matcher.</summary>
    public interface IGroup<TEntity> where TEntity : class, IEntity
    {
        /// <summary>An entity entered the group.</summary>
        event GroupChanged<TEntity> OnEntityAdded;

        /// <summary>An entity left the group; the component is the one whose removal caused it.</summary>
        event GroupChanged<TEntity> OnEntityRemoved;

        int count { get; }

        /// <summary>A copy of the members, in the order they entered.</summary>
        TEntity[] GetEntities();

        /// <summary>The only member, null when empty; throws EntitasException past one.</summary>
        TEntity GetSingleEntity();

        void RemoveAllEventHandlers();
    }

    /// <summary>Decides which entities belong to a group.</summary>
    public interface IMatcher<TEntity> where TEntity : class, IEntity
    {
        /// <summary>The component indices the matcher looks at, ascending.</summary>
        int[] indices { get; }

        bool Matches(TEntity entity);
    }

    /// <summary>A matcher that needs all of its components.</summary>
    public interface IAllOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity
    {
    }

    /// <summary>A reactive system's trigger, made by context.CreateCollector.</summary>
    public interface ICollector<TEntity> where TEntity : class, IEntity
    {
    }

    /// <summary>Anything that can be added to Systems.</summary>
    public interface ISystem
    {
    }

    /// <summary>A system run once by Systems.Initialize.</summary>
    public interface IInitializeSystem : ISystem
    {
        void Initialize();
    }

    /// <summary>A system run by every Systems.Execute.</summary>
    public interface IExecuteSystem : ISystem
    {
        void Execute();
    }

    /// <summary>An entity's retain counter (nothing here retains entities, so it holds no count).</summary>
    public interface IAERC
    {
    }

    /// <summary>The retain counter the game's context makes for each entity.</summary>
    public sealed class SafeAERC : IAERC
    {
        public SafeAERC(IEntity entity)
        {
        }
    }

    /// <summary>The name of a context and the names and types of its components, by index.</summary>
    public class ContextInfo
    {
        public readonly string name;
        public readonly string[] componentNames;
        public readonly Type[] componentTypes;

        public ContextInfo(string name, string[] componentNames, Type[] componentTypes)
        {
            this.name = name;
            this.componentNames = componentNames;
            this.componentTypes = componentTypes;
        }
    }

    /// <summary>The error Entitas throws for a misuse; the message is followed by a hint.</summary>
    public class EntitasException : Exception
    {
        public EntitasException(string message, string hint)
            : base(message + "\n" + hint)
        {
        }
    }
}
