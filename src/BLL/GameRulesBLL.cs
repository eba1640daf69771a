/*
 * Holds the gameplay rules that collision callbacks and per-frame updates call into: culling out
 * of bounds, damage between the player, monsters, spikes and bullets, brick rewards, oxygen drain,
 * shield regrowth, and fall speed from depth. All state is read from and written to the shared
 * game context and the controllable player entity. Entities are removed by setting isDestroy
 * rather than destroyed here. Every hit on the player goes through AttackPlayer, which obeys the
 * shield lock, drains shield before oxygen and then locks both values briefly. Most handlers map a
 * GameObject to its entity through its instance id in viewContainer.EntityPool.
 */
using AbilitySystem;
using Common;
using DG.Tweening;
using DAL;
using UnityEngine;
 
namespace BLL
{
    /// <summary>
    /// 游戏规则逻辑类
    /// </summary>
    public class GameRulesBLL
    {
        private GameBoardControlBLL gameBoardControlBLL = new GameBoardControlBLL();
        private GameWindowBLL gameWindowBLL = new GameWindowBLL();
        private AnimationBLL animationBLL = new AnimationBLL();
        private SpecialEffectBLL specialEffectBLL = new SpecialEffectBLL();
        
        /// <summary>
        /// 超出边界
        /// </summary>
        public void OutOfBounds()
        {
            // The player is checked before the floors; the two checks don't depend on each other.
            PlayerOutOfBounds();
            FloorOutOfBounds();
        }

        /// <summary>
        /// 玩家超出边界
        /// </summary>
        private void PlayerOutOfBounds()
        {
            GameEntity player = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Position, GameMatcher.Controllable)).GetSingleEntity();
            // With no player in the group there is nothing to cull.
            if (player.IsEmpty())
                return;

            var playerTransform = player.view.GameObject.transform;
            // The bounds are world-space y values: above 1.0 or below -18.0 marks the player for
            // destruction.
            if (playerTransform.position.y > 1.0f || playerTransform.position.y < -18.0f)        //超出边界
            {
                player.isDestroy = true;
            }
        }

        /// <summary>
        /// 地板超出边界
        /// </summary>
        private void FloorOutOfBounds()
        {
            GameEntity[] allFloorEntity = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Position, GameMatcher.Floor)).GetEntities();
            foreach (var floor in allFloorEntity)
            {
                var floorTransform = floor.view.GameObject.transform;
                // A floor is culled once it rises above world y 0, and every matching floor is
                // checked each call.
                if (floorTransform.position.y > 0.0f)        //超出边界
                {
                    floor.isDestroy = true;
                }
            }
        }

        /// <summary>
        /// 攻击玩家
        /// </summary>
        private void AttackPlayer(GameEntity attacker)
        {
            var game = Contexts.sharedInstance.game;
            var playerEntity = game.controllableEntity;
            // InvincibleState sets this lock for a short time after each hit, so repeated contacts
            // inside that window deal no damage at all.
            if(playerEntity.attribute.ShieldValue.Lock)   //如果处于锁定状态
            {
                return;
            }

            // The attacker's power is cut to an int and the player's defense is not used; for
            // example 7.9 attack deals 7.
            int damage = (int)(attacker.attribute.AttackPower.Value);
            // While any shield is left, the whole hit goes to the shield and none carries over to
            // oxygen on this path.
            if (playerEntity.attribute.ShieldValue.Value != 0.0f)
            {
                game.PlayAudio(playerEntity.audioInjuriedSource);
                playerEntity.attribute.ShieldValue.Minus(damage);
                gameWindowBLL.DisplayShieldValue(playerEntity.attribute.ShieldValue);

                if (playerEntity.attribute.ShieldValue.Value == 0.0f)
                {
                    // When the shield reaches zero, the shield visual's value becomes 1.2.
                    // ShieldRecover writes 0.0 when regrowth restarts, and ItemBLL.RefreshShield
                    // tweens the material's _DissolveAmount toward this value.
                    game.ReplaceShield(game.shield.Material, 1.2f);
                }

                specialEffectBLL.CreateValueDisplay(playerEntity, ValueDisplayType.ShieldDamaged, $"-{damage}");
            }
            else
            {
                playerEntity.attribute.OxygenValue.Minus(damage);
                specialEffectBLL.CreateValueDisplay(playerEntity, ValueDisplayType.Injuried, $"-{damage}");
            }

            // It is made per call rather than kept as a field, because RoleControlBLL itself
            // constructs a GameRulesBLL, and a field here would recurse during construction.
            var roleControlBLL = new RoleControlBLL();
            // The 0.5 s lock starts after the damage is applied, so the hit that starts it always
            // counts.
            roleControlBLL.InvincibleState(0.5f);              //伤害完成时无敌状态

            // InputBLL.PhoneVibration reads this flag and clears it.
            game.isShock = true;

            // The injured animation is set on a 0.01 s timer rather than at once.
            Timer.Register(0.01f, () =>
            {
                playerEntity.ReplaceAnimation("Injuried", string.Empty);
            });
        }


        /// <summary>
        /// 角色弹跳
        /// </summary>
        /// <param name="detection"></param>
        /// <param name="collision"></param>
        public void RolePinball(ColliderDetection detection, Collision2D collision)
        {
            var game = Contexts.sharedInstance.game;
            var playerRigidbody2D = game.controllableEntity.colliderDetection.Rigidbody2D;
            int instanceId = collision.gameObject.GetInstanceID();
            // Colliders without an entity in the pool give no bounce.
            if (!game.viewContainer.EntityPool.TryGetValue(instanceId, out GameEntity entity))
                return;

            // The impulse is 130 by default and 100 when the other entity is a spikeweed.
            float velocity = 130;       //默认反弹力
            if(entity.isSpikeweed)      //如果是陷阱
            {
                velocity = 100;
            }

            if (collision.contacts[0].normal.y > 0.0f)               //如果碰撞体是从上往下为角色反弹
            {
                // Vertical speed is zeroed before the impulse, so the bounce height doesn't depend
                // on how fast the role was falling.
                playerRigidbody2D.velocity = Vector2.zero;
                playerRigidbody2D.AddForce(Vector2.up * velocity, ForceMode2D.Impulse);
                animationBLL.PlayRoleAnimation();
            }
        }

        /// <summary>
        /// 角色攻击
        /// </summary>
        /// <param name="detection"></param>
        /// <param name="collision"></param>
        public void RoleAttack(ColliderDetection detection, Collision2D collision)
        {
            var game = Contexts.sharedInstance.game;
            var playerEntity = game.controllableEntity;
            // Only a contact whose first normal has positive y counts as an attack; side and
            // upward contacts do nothing here.
            if (collision.contacts[0].normal.y > 0.0f)               //如果碰撞体是从上往下攻击
            {
                int instanceId = collision.gameObject.GetInstanceID();
                if (!game.viewContainer.EntityPool.TryGetValue(instanceId, out GameEntity entity))
                    return;
                
                // Damage is attack minus defense, cut to an int and raised to at least 1; for
                // example attack 5 against defense 8 gives -3, which becomes 1.
                int damage = (int)(playerEntity.attribute.AttackPower.Value - entity.attribute.AttackDefense.Value);
                damage = Mathf.Max(1, damage);
                entity.attribute.HealthValue.Minus(damage);
                if (entity.attribute.IsDeath())   //如果死亡
                {
                    if (entity.hasSpecialEffectDeath)
                    {
                        game.PlaySpecialEffect(entity.specialEffectDeath);
                    }

                    if (entity.hasAudioDeathSource)
                    {
                        game.PlayAudio(entity.audioDeathSource);
                    }

                    entity.isDestroy = true;
                }
                else
                {
                    if(entity.hasSpecialEffectInjuried)
                    {
                        game.PlaySpecialEffect(entity.specialEffectInjuried);
                    }
                }

                // The attack sound plays on every counted hit, whether the target died or not.
                game.PlayAudio(playerEntity.audioAttackSource);
            }
        }

        /// <summary>
        /// 砖块碰撞
        /// </summary>
        /// <param name="detection"></param>
        /// <param name="collision"></param>
        public void BricksHitSink(ColliderDetection detection, Collision2D collision)
        {
            var game = Contexts.sharedInstance.game;
            var controllableObject = game.controllableEntity.view.GameObject;

            //角色碰撞体是被碰撞体的指定对象
            if (collision.contacts[0].normal.y < 0.0f && collision.gameObject == controllableObject)
            {
                int instanceId = detection.gameObject.GetInstanceID();
                if (!game.viewContainer.EntityPool.TryGetValue(instanceId, out GameEntity entity))
                    return;

                // BrickCrack runs before the shake animation, so the brick's entity state changes
                // first.
                gameBoardControlBLL.BrickCrack(entity);

                var transform = detection.transform;
                // The path starts and ends at the brick's current local position, and DOTween
                // plays it over 0.289 s with the path type and mode given here.
                var path = BezierCurve.GenerateCurve(transform.localPosition, transform.localPosition, -0.5f, 10);
                transform.DOLocalPath(path, 0.289f, PathType.Linear, PathMode.Full3D, 10);
            }
        }

        /// <summary>
        /// 陷阱碰撞
        /// </summary>
        /// <param name="detection"></param>
        /// <param name="collision"></param>
        public void SpikeweedCollision(ColliderDetection detection, Collision2D collision)
        {
            var game = Contexts.sharedInstance.game;
            var playerEntity = game.controllableEntity;
            var controllableObject = playerEntity.view.GameObject;
            var playerRigidbody2D = playerEntity.colliderDetection.Rigidbody2D;

            //角色碰撞体是被碰撞体的指定对象
            if (collision.contacts[0].normal.y < 0.0f && collision.gameObject == controllableObject)
            {
                int instanceId = detection.gameObject.GetInstanceID();
                // The spike's entity is read straight from the pool, and its attack power becomes
                // the damage in AttackPlayer.
                var entity = game.viewContainer.EntityPool[instanceId];
                AttackPlayer(entity);
                // The spike's attack sound plays even when AttackPlayer returned early because of
                // the lock.
                game.PlayAudio(entity.audioAttackSource);
            }
        }

        /// <summary>
        /// 怪物碰撞
        /// </summary>
        /// <param name="detection"></param>
        /// <param name="collision"></param>
        public void MonsterCollision(ColliderDetection detection, Collision2D collision)
        {
            var game = Contexts.sharedInstance.game;
            var controllableObject = game.controllableEntity.view.GameObject;
            int instanceId = detection.gameObject.GetInstanceID();

            //角色碰撞体是被碰撞体的指定对象
            if (collision.gameObject != controllableObject)
                return;

            // A y normal of zero also counts here, so flat side contacts with a monster hurt the
            // player too.
            if (collision.contacts[0].normal.y >= 0.0f && game.viewContainer.EntityPool.TryGetValue(instanceId, out GameEntity entity))
            {
                AttackPlayer(entity);
            }
        }

        /// <summary>
        /// 子弹碰撞
        /// </summary>
        /// <param name="detection"></param>
        /// <param name="collider"></param>
        public void BulletCollider(ColliderDetection detection, Collider2D collider)
        {
            var game = Contexts.sharedInstance.game;
            int bulletInstanceId = detection.gameObject.GetInstanceID();
            int objectInstanceId = collider.gameObject.GetInstanceID();
            // Both the bullet and the object it touched must be in the pool; otherwise the hit is
            // ignored.
            if (!game.viewContainer.EntityPool.TryGetValue(bulletInstanceId, out GameEntity bulletEntity) ||
                !game.viewContainer.EntityPool.TryGetValue(objectInstanceId, out GameEntity objectEntity))
                return;

            var creatorEntity = bulletEntity.bullet.Creator;
            // A monster's bullet hurts the player with the monster's own attack power. Any other
            // pairing, such as a monster bullet hitting a monster, does nothing.
            if (creatorEntity.isMonster && objectEntity.isControllable)       //如果是怪物发射子弹,伤害角色
            {
                AttackPlayer(creatorEntity);
            }
            else if (creatorEntity.isControllable && objectEntity.isMonster)      //如是角色攻击怪物
            {
                // Player bullets deal a tenth of melee damage. Attack 25 against defense 5 gives
                // 20, then 2.0; attack 3 against defense 5 gives -2, which is raised to 1, then
                // 0.1.
                float damage = (int)(creatorEntity.attribute.AttackPower.Value - objectEntity.attribute.AttackDefense.Value);
                damage = Mathf.Max(1, damage) / 10.0f;
                objectEntity.attribute.HealthValue.Minus(damage);
                if(objectEntity.attribute.IsDeath())        //如果怪物死亡
                {
                    if(objectEntity.hasSpecialEffectDeath)
                    {
                        game.PlaySpecialEffect(objectEntity.specialEffectDeath);
                    }

                    if(objectEntity.hasAudioDeathSource)
                    {
                        game.PlayAudio(objectEntity.audioDeathSource);
                    }

                    objectEntity.isDestroy = true;
                }
                else
                {
                    if(objectEntity.hasSpecialEffectInjuried)           //播放受伤特效
                    {
                        game.PlaySpecialEffect(objectEntity.specialEffectInjuried);
                    }

                    // Only the bullet path replays the monster's injured animation; the stomp path
                    // in RoleAttack does not.
                    objectEntity.ReplaceAnimation("Injuried", string.Empty);           //怪物伤害
                }
            }
        }

        /// <summary>
        /// 地板碰撞
        /// </summary>
        /// <param name="detection"></param>
        /// <param name="collider"></param>
        public void FloorCollider(ColliderDetection detection, Collider2D collider)
        {
            var game = Contexts.sharedInstance.game;
            var controllableObject = game.controllableEntity.view.GameObject;

            //角色碰撞体是被碰撞体的指定对象
            if (collider.gameObject == controllableObject)
            {
                int instanceId = detection.gameObject.GetInstanceID();
                var entity = game.viewContainer.EntityPool[instanceId];

                // Each floor the player passes through adds 5 to the distance; for example 10
                // becomes 15. The stored floor value is kept as it was.
                int currentDistance = game.depth.Distance + 5;
                game.ReplaceDepth(game.depth.Floor, currentDistance);
                gameWindowBLL.DisplayDepth(currentDistance);

                // Removing the trigger makes each floor count only once.
                entity.RemoveTriggerEnterAction(ColliderDetectionConfig.ARRIVAL_FLOOR);       //移除触发事件
            }
        }

        /// <summary>
        /// 怪物杀死奖励
        /// </summary>
        /// <param name="component"></param>
        public void MonsterKillReward(AttributeComponent component)
        {
            var game = Contexts.sharedInstance.game;
            // With no gold component in the context, no reward is given and no text is shown.
            if (!game.hasGold)
                return;

            var playerEntity = game.controllableEntity;
            // The reward is the dead entity's attack power cut to an int, added to the current
            // gold.
            int gold = game.gold.Value + (int)component.AttackPower.Value;
            game.ReplaceGold(gold);
            gameWindowBLL.DisplayGold();

            specialEffectBLL.CreateValueDisplay(playerEntity, ValueDisplayType.Gold, $"+{(int)component.AttackPower.Value}");
        }

        /// <summary>
        /// 金砖摧毁奖励
        /// </summary>
        /// <param name="component"></param>
        public void GoldBrickDestructionReward(AttributeComponent component)
        {
            var game = Contexts.sharedInstance.game;
            if (!game.hasGold)
                return;

            var playerEntity = game.controllableEntity;
            // This follows the same rule as MonsterKillReward: gold rises by the brick's attack
            // power cut to an int.
            int gold = game.gold.Value + (int)component.AttackPower.Value;
            game.ReplaceGold(gold);
            gameWindowBLL.DisplayGold();


            specialEffectBLL.CreateValueDisplay(playerEntity, ValueDisplayType.Gold, $"+{(int)component.AttackPower.Value}");
        }

        /// <summary>
        /// 毒砖摧毁奖励
        /// </summary>
        /// <param name="component"></param>
        public void ToxicBrickDestructionReward(AttributeComponent component)
        {
            var playerEntity = Contexts.sharedInstance.game.controllableEntity;
            // With no player, the toxic damage is skipped.
            if (playerEntity.IsEmpty())
                return;

            // Unlike the gold paths, this damage is not cut to an int, so a value like 2.5 is both
            // subtracted and shown as "-2.5".
            float damage = component.AttackPower.Value;
            playerEntity.attribute.OxygenValue.Minus(damage);

            specialEffectBLL.CreateValueDisplay(playerEntity, ValueDisplayType.Injuried, $"-{damage}");

            playerEntity.ReplaceAnimation("Injuried", string.Empty);
        }

        /// <summary>
        /// 氧气砖摧毁奖励
        /// </summary>
        /// <param name="component"></param>
        public void OxygenBrickDestructionReward(AttributeComponent component)
        {
            var playerEntity = Contexts.sharedInstance.game.controllableEntity;
            if (playerEntity.IsEmpty())
                return;

            // The brick's own OxygenValue is what refills the player.
            float value = component.OxygenValue.Value;
            playerEntity.attribute.OxygenValue.Add(value);

            specialEffectBLL.CreateValueDisplay(playerEntity, ValueDisplayType.Recover, $"+{value}");

            gameWindowBLL.DisplayOxygenBar(playerEntity.attribute.OxygenValue);
            // The shield text is refreshed along with the oxygen bar.
            gameWindowBLL.DisplayShieldValue(playerEntity.attribute.ShieldValue);
        }

        /// <summary>
        /// 未知砖摧毁奖励
        /// </summary>
        /// <param name="component"></param>
        /// <param name="entity"></param>
        public void UnknownBrickDestructionReward(AttributeComponent component, GameEntity entity)
        {
            var game = Contexts.sharedInstance.game;
            var table = game.probabilityTable.BricksTable;
            var playerEntity = game.controllableEntity;

            if (playerEntity.IsEmpty())
                return;

            // The outcome is drawn from the context's probability table each time, so the same
            // unknown brick can give different results.
            var kind = RandomCommon.RandomProbability(table);
            switch (kind)
            {
                // Empty, ordinary, black and unknown results only play the brick-break effect.
                case BricksEnum.Null:       //空气
                case BricksEnum.OrdinaryBrick:
                case BricksEnum.BlackBrick:
                case BricksEnum.UnknownBrick: 
                    game.PlaySpecialEffect(entity.specialEffect, "GT_Prefab_Effect_BrickBreak");
                    break;

                case BricksEnum.GoldBrick:          //金砖
                    // This gold case does not check hasGold first, unlike MonsterKillReward and
                    // GoldBrickDestructionReward.
                    int gold = game.gold.Value + (int)component.AttackPower.Value;
                    game.ReplaceGold(gold);
                    gameWindowBLL.DisplayGold();
                    game.PlayAudio(entity.audio, "GT_Audio_Environment_GetGold");
                    game.PlaySpecialEffect(entity.specialEffect, "GT_Prefab_Effect_BrickBreak");
                    break;

                case BricksEnum.ToxicBrick:         //毒砖
                    // Here toxic damage is cut to an int, unlike ToxicBrickDestructionReward.
                    int damage = (int)component.AttackPower.Value;
                    playerEntity.attribute.OxygenValue.Minus(damage);

                    specialEffectBLL.CreateValueDisplay(playerEntity, ValueDisplayType.Injuried, $"-{damage}");
                    game.PlayAudio(entity.audio, "GT_Audio_Environment_PoisonGas");
                    game.PlaySpecialEffect(entity.specialEffect, "GT_Prefab_Effect_PoisonGas");
                    playerEntity.ReplaceAnimation("Injuried", string.Empty);
                    break;

                case BricksEnum.OxygenBrick:        //吸氧砖
                    int oxygen = (int)component.OxygenValue.Value;
                    playerEntity.attribute.OxygenValue.Add(oxygen);

                    specialEffectBLL.CreateValueDisplay(playerEntity, ValueDisplayType.Recover, $"+{oxygen}");
                    game.PlayAudio(entity.audio, "GT_Audio_Environment_TreatOxygen");
                    game.PlaySpecialEffect(entity.specialEffect, "GT_Prefab_Effect_DamagedOxygen");
                    break;
            }

            // The oxygen bar refreshes after every outcome, including those that didn't touch
            // oxygen.
            gameWindowBLL.DisplayOxygenBar(playerEntity.attribute.OxygenValue);
        }

        /// <summary>
        /// 氧气衰减
        /// </summary>
        public void OxygenAttenuation()
        {
            var game = Contexts.sharedInstance.game;
            var playerEntity = game.controllableEntity;
            if (playerEntity.IsEmpty())
                return;
                
            // Scaling by Time.deltaTime makes OxygenConsumption a per-second rate.
            float value = Time.deltaTime * playerEntity.attribute.OxygenConsumption.Value;
            if(playerEntity.attribute.ShieldValue.Value == 0.0f)
            {
                // The extra multiplier applies only while the shield is empty; for example
                // deltaTime 0.02, consumption 1 and multiplier 2 drain 0.04 this frame.
                value *= playerEntity.attribute.OxygenConsumptionMultiplier.Value;
            }

            playerEntity.attribute.OxygenValue.Minus(value, true);
            gameWindowBLL.DisplayOxygenBar(playerEntity.attribute.OxygenValue);

            // When oxygen runs out, the suffocate sound plays and the player is marked for
            // destruction.
            if(playerEntity.attribute.OxygenValue.Value <= 0.0f)
            {
                game.PlayAudio(playerEntity.audioSuffocateSource);
                playerEntity.isDestroy = true;
            }
        }

        /// <summary>
        /// 护盾值恢复
        /// </summary>
        public void ShieldRecover()
        {
            var game = Contexts.sharedInstance.game;
            var playerEntity = game.controllableEntity;

            // A full shield skips the timer entirely, so ShieldRecovery only counts down while the
            // shield is below full.
            if (playerEntity.IsEmpty() || playerEntity.attribute.ShieldValue.Percent() == 1.0f)
                return;

            float value = Time.deltaTime;

            // ShieldRecovery works as a countdown lowered by frame time, and a shield point is
            // granted when it reads exactly 0.
            playerEntity.attribute.ShieldRecovery.Minus(value, false);

            if (playerEntity.attribute.ShieldRecovery.Value == 0.0f)
            {
                // When regrowing from empty, the shield visual's value goes back to 0.0, undoing
                // the 1.2 set in AttackPlayer.
                if (playerEntity.attribute.ShieldValue.Value == 0.0f)
                {
                    game.ReplaceShield(game.shield.Material, 0.0f);
                }

                // Each completed countdown adds one shield point and restarts the timer.
                playerEntity.attribute.ShieldValue.Add(1.0f);
                playerEntity.attribute.ShieldRecovery.Reset();
                gameWindowBLL.DisplayShieldValue(playerEntity.attribute.ShieldValue);
            }
        }

        /// <summary>
        /// 难度刷新
        /// </summary>
        public void DifficultyRefresh()
        {
            var game = Contexts.sharedInstance.game;
            // The fall value is ln(distance + 1) / e + 1. Distance 0 gives 1; distance 19 gives
            // about 2.996 / 2.718 + 1, which is about 2.10, so it grows slowly with depth.
            float value = Mathf.Log(game.depth.Distance + 1) / Mathf.Exp(1.0f) + 1;

            game.ReplaceFalling(value);
        }
    }
}
