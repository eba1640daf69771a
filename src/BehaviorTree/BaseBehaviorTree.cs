/*
 * Base MonoBehaviour for behavior trees that holds a game entity, a Driver and a root Behavior.
 * Subclasses bind the entity in Init and build and return the root in SetBehaviorTree.
 */
using UnityEngine;

namespace BehaviorTree
{
    public abstract class BaseBehaviorTree : MonoBehaviour, IBehaviorTree
    {
        public GameEntity Entity
        {
            get => entity;
            set => entity = value;
        }

        public Driver Driver
        {
            get => driver;
            set => driver = value;
        }

        public Behavior Root
        {
            get => root;
            set => root = value;
        }

        protected GameEntity entity;
        protected Driver driver;
        protected Behavior root;

        public abstract void Init(GameEntity entity);
        public abstract Behavior SetBehaviorTree();
    }
}
