// Small working replacement of the Entitas ECS: Entity, components held by index; every change is
// passed to the owning context, which updates its groups.
using System;

namespace Entitas
{
    /// <summary>Told by an entity of each component change and of its destruction (the context).</summary>
    internal interface IEntityOwner
    {
        void ComponentChanged(Entity entity, int index, IComponent component, bool replaced);

        void EntityDestroyed(Entity entity);
    }

    /// <summary>Base class of the generated entity classes. Created and initialised by its context.</summary>
    public class Entity : IEntity
    {
        private IEntityOwner mOwner;
        private ContextInfo mContextInfo;
        private IComponent[] mComponents;

        /// <summary>The number given by the context at creation, counting up from its start index.</summary>
        public int creationIndex { get; private set; }

        /// <summary>True from creation until the end of Destroy.</summary>
        public bool isEnabled { get; private set; }

        public IAERC aerc { get; private set; }

        internal void Initialize(IEntityOwner owner, int creationIndex, int totalComponents, ContextInfo contextInfo, IAERC aerc)
        {
            mOwner = owner;
            mContextInfo = contextInfo;
            mComponents = new IComponent[totalComponents];
            this.creationIndex = creationIndex;
            this.aerc = aerc;
            isEnabled = true;
        }

        /// <summary>Throws EntitasException when the entity already has the component or is destroyed.</summary>
        public void AddComponent(int index, IComponent component)
        {
            Check(isEnabled && !HasComponent(index), "add", index);
            mComponents[index] = component;
            mOwner.ComponentChanged(this, index, component, false);
        }

        /// <summary>Adds the component when absent, else swaps it in and tells the groups it was replaced.</summary>
        public void ReplaceComponent(int index, IComponent component)
        {
            if (!HasComponent(index))
            {
                AddComponent(index, component);
                return;
            }

            mComponents[index] = component;
            mOwner.ComponentChanged(this, index, component, true);
        }

        /// <summary>Throws EntitasException when the entity does not have the component.</summary>
        public void RemoveComponent(int index)
        {
            Check(HasComponent(index), "remove", index);
            IComponent component = mComponents[index];
            mComponents[index] = null;
            mOwner.ComponentChanged(this, index, component, false);
        }

        /// <summary>Throws EntitasException when the entity does not have the component.</summary>
        public IComponent GetComponent(int index)
        {
            Check(HasComponent(index), "get", index);
            return mComponents[index];
        }

        public bool HasComponent(int index) => mComponents[index] != null;

        /// <summary>A new instance of the type (no pooling).</summary>
        public IComponent CreateComponent(int index, Type type) => (IComponent)Activator.CreateInstance(type);

        /// <summary>
        /// Removes the components in ascending index order (each removal reaches the groups), then
        /// leaves the context and is no longer enabled.
        /// </summary>
        public void Destroy()
        {
            if (!isEnabled)
            {
                throw new EntitasException("Cannot destroy " + this + "!", "The entity is already destroyed.");
            }

            for (int i = 0; i < mComponents.Length; i++)
            {
                if (mComponents[i] != null)
                {
                    RemoveComponent(i);
                }
            }

            isEnabled = false;
            mOwner.EntityDestroyed(this);
        }

        public override string ToString() => "Entity_" + creationIndex;

        private void Check(bool allowed, string action, int index)
        {
            if (!allowed)
            {
                throw new EntitasException("Cannot " + action + " component '" + mContextInfo.componentNames[index] + "' on " + this + "!",
                    "Check hasX first (and that the entity is not destroyed), or use Replace.");
            }
        }
    }
}
