/*
 * Passes an entity's animation component to its Animator, choosing the parameter setter from the
 * runtime type of the stored value. It also fires a bounce on both the controlled role and the
 * drill.
 */
using System;
using UnityEngine;

namespace BLL
{
    /// <summary>
    /// 动画业务逻辑
    /// </summary>
    public class AnimationBLL
    {
        public void AnimationPlay(GameEntity entity)
        {
            // Entities without a view are skipped, and the animation component is read only after
            // this check.
            if (!entity.hasView)
                return;

            var animationComponent = entity.animation;
            var animator = animationComponent.Animator;
            var animationName = animationComponent.Animation;
            var value = animationComponent.Value;

            if (animator!=null && animationName!=null)
            {
                // Matches on the full type name of the boxed value, so it must be non-null. Only
                // exact bool, int and float values get a typed setter.
                switch (value.GetType().ToString())
                {
                    case "System.Boolean":
                        animator.SetBool(animationName, (bool)value);
                        break;
                    case "System.Int32":
                        animator.SetInteger(animationName,(int) value);
                        break;
                    case "System.Single":
                        animator.SetFloat(animationName , (float)value);
                        break;
                    // Any value of another type, including a string, fires the named trigger
                    // instead.
                    default:
                        animator.SetTrigger(animationName);
                        break;
                }
            }
        }

        /// <summary>
        /// 播放主角和钻机动画
        /// </summary>
        public void PlayRoleAnimation()
        {
            var game = Contexts.sharedInstance.game;
            var role = game.controllableEntity;
            var drill = game.drillEntity;

            // If either the role or the drill is absent, neither one bounces.
            if(role.IsEmpty() || drill.IsEmpty())
                return;
            
            ///Bounce动画
            role.ReplaceAnimation("Bounce", string.Empty);
            drill.ReplaceAnimation("Bounce", string.Empty);
        }
    }
}
