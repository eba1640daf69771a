/*
 * Plays particle effects for entities and shows floating value text. PlaySpecialEffect picks one
 * named effect at random and spawns it as the entity's view. It destroys the entity after the time
 * measured from its particle systems. CreateValueDisplay spawns a text entity at the creator's
 * position and hands it to RiseAndFadeEffect, whose tween sequence destroys the entity when it
 * ends.
 */
using DAL;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BLL
{
    public class SpecialEffectBLL
    {
        private SpecialEffectDAL specialEffectDAL = new SpecialEffectDAL();

        /// <summary>
        /// 释放特殊效果
        /// </summary>
        public void PlaySpecialEffect(GameEntity entity)
        {
            var component = entity.specialEffect;
            // The guard checks Effects, but the name is picked from EffectNames.
            if (component.Effects == null)
                return;

            // The int form of Random.Range leaves out the upper bound, so every index is valid.
            int index = Random.Range(0, component.EffectNames.Length);

            string name = component.EffectNames[index];
            var pos = component.Pos;
            var parent = component.Parent;
            var gameObject = specialEffectDAL.CreateSpecialEffect(name, pos, parent);
            // The measured particle time, or -1 when a system loops, is passed straight on to
            // Destroy.
            float time = ParticleSystemLength(gameObject.transform);

            entity.AddView(gameObject);
            entity.Destroy(time);
        }

        /// <summary>
        /// 粒子系统长度
        /// </summary>
        /// <param name="transform"></param>
        /// <returns></returns>
        private float ParticleSystemLength(Transform transform)
        {
            var particleSystems = transform.GetComponentsInChildren<ParticleSystem>();

            float time = 0.0f;
            // Systems with emission turned off are skipped; if none is enabled, the time is 0.
            for (int i = 0; i < particleSystems.Length; i++)
            {
                var particleSystem = particleSystems[i];
                if (particleSystem.emission.enabled)
                {
                    if (particleSystem.main.loop)
                    {
                        // One looping system ends the scan at once, whatever the other systems'
                        // times are.
                        return -1.0f;
                    }

                    float currentTime = 0.0f;
                    if (particleSystem.emission.rateOverTimeMultiplier <= 0)
                    {
                        // A system without rate-over-time emission lasts delay + particle
                        // lifetime; one with it lasts delay + max(duration, lifetime). The longest
                        // system sets the overall time.
                        currentTime = particleSystem.main.startDelayMultiplier + particleSystem.main.startLifetimeMultiplier;
                    }
                    else
                    {
                        // For example delay 0.2, duration 1 and lifetime 1.5 give 0.2 + 1.5 = 1.7
                        // s.
                        currentTime = particleSystem.main.startDelayMultiplier + Mathf.Max(particleSystem.main.duration, particleSystem.main.startLifetimeMultiplier);
                    }

                    if (currentTime > time)
                    {
                        time = currentTime;
                    }
                }
            }

            return time;
        }

        /// <summary>
        /// 创建数值显示
        /// </summary>
        /// <param name="creator"></param>
        /// <param name="valueDisplayType"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public GameEntity CreateValueDisplay(GameEntity creator, ValueDisplayType valueDisplayType, string value)
        {
            var game = Contexts.sharedInstance.game;
            // The text appears at the creator's world position, so the creator needs a view.
            var position = creator.view.Transform.position;
            var gameObject = specialEffectDAL.CreateValueDisplay(valueDisplayType, position);
            var entity = gameObject.SetConstitute(game);
            var valueText = gameObject.GetComponent<Text>();
            // The text is set before the animation, which only changes color and height.
            valueText.text = value;

            RiseAndFadeEffect(entity, valueText);

            return entity;
        }

        /// <summary>
        /// 上浮加淡出特效
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="text"></param>
        public void RiseAndFadeEffect(GameEntity entity, Text text)
        {
            var rectTransform = text.rectTransform;
            var color = text.color;
            // The text starts fully transparent and fades in through the sequence.
            color.a = 0;
            text.color = color;

            Sequence sequence = DOTween.Sequence();

            // Both targets are computed now from the starting y, so the text ends 200 units above
            // where it began, not 300.
            var riseTween1 = rectTransform.DOMoveY(rectTransform.position.y + 100, 0.5f);
            var riseTween2 = rectTransform.DOMoveY(rectTransform.position.y + 200, 0.5f);

            var fadeTween1 = text.DOColor(new Color(color.r, color.g, color.b, 1.0f), 0.5f);
            var fadeTween2 = text.DOColor(new Color(color.r, color.g, color.b, 0.0f), 0.5f);

            // In the timeline, 0 to 0.5 s rises 100 and fades in, 0.5 to 1.0 s holds, and 1.0 to
            // 1.5 s rises to +200 and fades out.
            sequence.Append(riseTween1);
            sequence.Join(fadeTween1);
            sequence.AppendInterval(0.5f);
            sequence.Append(riseTween2);
            sequence.Join(fadeTween2);
            // The entity is destroyed only after the last tween finishes, about 1.5 s in.
            sequence.AppendCallback(() =>
            {
                entity.Destroy();
            });
        }
    }
}
