// Small working replacement of the Entitas ECS: Context, which creates entities, keeps the groups
// and passes every component change to the groups that look at that index, in the order the groups
// were made.
using System;
using System.Collections.Generic;

namespace Entitas
{
    /// <summary>Holds the entities of one kind and the groups over them.</summary>
    public class Context<TEntity> : IContext<TEntity>, IEntityOwner where TEntity : class, IEntity
    {
        private readonly int mTotalComponents;
        private readonly int mStartCreationIndex;
        private readonly ContextInfo mContextInfo;
        private readonly Func<IEntity, IAERC> mAercFactory;
        private readonly List<TEntity> mEntities = new List<TEntity>();
        private readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> mGroups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        private readonly List<Group<TEntity>>[] mGroupsForIndex;
        private int mCreationIndex;

        /// <summary>TEntity must derive from Entity and have a public parameterless constructor.</summary>
        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo, Func<IEntity, IAERC> aercFactory)
        {
            mTotalComponents = totalComponents;
            mStartCreationIndex = startCreationIndex;
            mCreationIndex = startCreationIndex;
            mContextInfo = contextInfo;
            mAercFactory = aercFactory;
            mGroupsForIndex = new List<Group<TEntity>>[totalComponents];
        }

        public TEntity CreateEntity()
        {
            TEntity entity = (TEntity)Activator.CreateInstance(typeof(TEntity));
            ((Entity)(object)entity).Initialize(this, mCreationIndex++, mTotalComponents, mContextInfo, mAercFactory(entity));
            mEntities.Add(entity);
            return entity;
        }

        /// <summary>
        /// The group of the matcher (an equal matcher gives the same group); a new group starts
        /// with the matching entities.
        /// </summary>
        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher)
        {
            Group<TEntity> group;
            if (!mGroups.TryGetValue(matcher, out group))
            {
                group = new Group<TEntity>(matcher);
                // A new group has no handlers yet, so filling it raises nothing.
                foreach (TEntity entity in mEntities)
                {
                    group.HandleEntity(entity, 0, null, false);
                }

                mGroups.Add(matcher, group);
                foreach (int index in matcher.indices)
                {
                    if (mGroupsForIndex[index] == null)
                    {
                        mGroupsForIndex[index] = new List<Group<TEntity>>();
                    }

                    mGroupsForIndex[index].Add(group);
                }
            }

            return group;
        }

        /// <summary>Destroys every entity, also those created by handlers meanwhile.</summary>
        public void DestroyAllEntities()
        {
            while (mEntities.Count > 0)
            {
                foreach (TEntity entity in mEntities.ToArray())
                {
                    if (entity.isEnabled)
                    {
                        ((Entity)(object)entity).Destroy();
                    }
                }
            }
        }

        /// <summary>Destroys every entity and restarts the creation index. Groups and their handlers stay.</summary>
        public void Reset()
        {
            DestroyAllEntities();
            mCreationIndex = mStartCreationIndex;
        }

        /// <summary>Nothing to do: components are not pooled here.</summary>
        public void ClearComponentPools()
        {
        }

        public override string ToString() => mContextInfo.name;

        void IEntityOwner.ComponentChanged(Entity entity, int index, IComponent component, bool replaced)
        {
            List<Group<TEntity>> groups = mGroupsForIndex[index];
            if (groups == null)
            {
                return;
            }

            // By index: a handler may make a new group, which then hears the change as well (harmless).
            for (int i = 0; i < groups.Count; i++)
            {
                groups[i].HandleEntity((TEntity)(object)entity, index, component, replaced);
            }
        }

        void IEntityOwner.EntityDestroyed(Entity entity) => mEntities.Remove((TEntity)(object)entity);
    }

    /// <summary>The live set of entities that match a matcher, in the order they entered.</summary>
    internal sealed class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity
    {
        private readonly IMatcher<TEntity> mMatcher;
        private readonly List<TEntity> mEntities = new List<TEntity>();
        private readonly HashSet<TEntity> mMembers = new HashSet<TEntity>();

        public Group(IMatcher<TEntity> matcher) => mMatcher = matcher;

        public event GroupChanged<TEntity> OnEntityAdded;

        public event GroupChanged<TEntity> OnEntityRemoved;

        public event GroupChanged<TEntity> OnEntityUpdated;

        public int count => mEntities.Count;

        public TEntity[] GetEntities() => mEntities.ToArray();

        public TEntity GetSingleEntity()
        {
            if (mEntities.Count > 1)
            {
                throw new EntitasException("Cannot get the single entity from Group(" + mMatcher + ")!\nGroup contains " + mEntities.Count + " entities.",
                    "Make sure at most one entity matches.");
            }

            return mEntities.Count == 0 ? null : mEntities[0];
        }

        public void RemoveAllEventHandlers()
        {
            OnEntityAdded = null;
            OnEntityRemoved = null;
            OnEntityUpdated = null;
        }

        /// <summary>Brings membership in line with the entity's current components and raises the event.</summary>
        internal void HandleEntity(TEntity entity, int index, IComponent component, bool replaced)
        {
            bool matches = entity.isEnabled && mMatcher.Matches(entity);
            bool contains = mMembers.Contains(entity);
            if (matches && !contains)
            {
                mMembers.Add(entity);
                mEntities.Add(entity);
                OnEntityAdded?.Invoke(this, entity, index, component);
            }
            else if (!matches && contains)
            {
                mMembers.Remove(entity);
                mEntities.Remove(entity);
                OnEntityRemoved?.Invoke(this, entity, index, component);
            }
            else if (matches && replaced)
            {
                OnEntityUpdated?.Invoke(this, entity, index, component);
            }
        }
    }
}
