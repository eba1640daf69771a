// Small working replacement of the Entitas ECS: collectors, ReactiveSystem and Systems.
using System.Collections.Generic;

namespace Entitas
{
    /// <summary>Gives contexts CreateCollector.</summary>
    public static class CollectorContextExtension
    {
        /// <summary>
        /// An active collector over the matcher's group: collects an entity when it enters the group
        /// or a matched component is replaced on it.
        /// </summary>
        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher)
            where TEntity : class, IEntity
        {
            return new Collector<TEntity>((Group<TEntity>)context.GetGroup(matcher));
        }
    }

    /// <summary>Collects the entities a group reports as added or updated, each once, in order.</summary>
    internal sealed class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity
    {
        private readonly Group<TEntity> mGroup;
        internal readonly List<TEntity> mCollected = new List<TEntity>();
        private readonly HashSet<TEntity> mSeen = new HashSet<TEntity>();

        public Collector(Group<TEntity> group)
        {
            mGroup = group;
            Activate();
        }

        public void Activate()
        {
            mGroup.OnEntityAdded -= Collect;
            mGroup.OnEntityUpdated -= Collect;
            mGroup.OnEntityAdded += Collect;
            mGroup.OnEntityUpdated += Collect;
        }

        public void Deactivate()
        {
            mGroup.OnEntityAdded -= Collect;
            mGroup.OnEntityUpdated -= Collect;
            ClearCollectedEntities();
        }

        public void ClearCollectedEntities()
        {
            mCollected.Clear();
            mSeen.Clear();
        }

        private void Collect(IGroup<TEntity> group, TEntity entity, int index, IComponent component)
        {
            if (mSeen.Add(entity))
            {
                mCollected.Add(entity);
            }
        }
    }

    /// <summary>A system that can be switched off (the reactive ones).</summary>
    internal interface IReactiveSystem : IExecuteSystem
    {
        void Activate();

        void Deactivate();
    }

    /// <summary>Runs Execute(list) on the entities its trigger collected since the last run.</summary>
    public abstract class ReactiveSystem<TEntity> : IReactiveSystem where TEntity : class, IEntity
    {
        private readonly Collector<TEntity> mCollector;

        protected ReactiveSystem(IContext<TEntity> context) => mCollector = (Collector<TEntity>)GetTrigger(context);

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);

        protected abstract bool Filter(TEntity entity);

        protected abstract void Execute(List<TEntity> entities);

        public void Activate() => mCollector.Activate();

        public void Deactivate() => mCollector.Deactivate();

        /// <summary>
        /// Takes the collected entities that are still enabled and pass Filter, clears the
        /// collector, then calls Execute(list) when any are left.
        /// </summary>
        public void Execute()
        {
            List<TEntity> entities = new List<TEntity>();
            foreach (TEntity entity in mCollector.mCollected)
            {
                if (entity.isEnabled && Filter(entity))
                {
                    entities.Add(entity);
                }
            }

            mCollector.ClearCollectedEntities();
            if (entities.Count > 0)
            {
                Execute(entities);
            }
        }
    }

    /// <summary>An ordered list of systems, itself a system.</summary>
    public class Systems : IInitializeSystem, IExecuteSystem
    {
        private readonly List<ISystem> mSystems = new List<ISystem>();

        /// <summary>Adds a system and returns this, for chaining.</summary>
        public virtual Systems Add(ISystem system)
        {
            mSystems.Add(system);
            return this;
        }

        /// <summary>Initializes the initialize systems in the order they were added.</summary>
        public virtual void Initialize()
        {
            foreach (ISystem system in mSystems)
            {
                (system as IInitializeSystem)?.Initialize();
            }
        }

        /// <summary>Executes the execute systems in the order they were added.</summary>
        public virtual void Execute()
        {
            foreach (ISystem system in mSystems)
            {
                (system as IExecuteSystem)?.Execute();
            }
        }

        /// <summary>Deactivates the reactive systems, also those in nested Systems.</summary>
        public void DeactivateReactiveSystems()
        {
            foreach (ISystem system in mSystems)
            {
                if (system is Systems nested)
                {
                    nested.DeactivateReactiveSystems();
                }
                else if (system is IReactiveSystem reactive)
                {
                    reactive.Deactivate();
                }
            }
        }
    }
}
