/*
 * Builds the player role from saved local data and wires its bounce and attack collisions to
 * GameRulesBLL. It applies talent-tree modifiers and spawns the drill, the shield and, when the
 * role is awakened, a drone. It also moves the role horizontally, brings it back through
 * resurrection, and gives short invincibility by locking the shield and oxygen values on a timer.
 */
using UnityEngine;
using BLL;
using DAL;

namespace BLL
{
    /// <summary>
    /// 角色控制业务逻辑层
    /// </summary>
    public class RoleControlBLL
    {
        private RoleDAL roleDAL = new RoleDAL();
        private ItemBLL itemBLL = new ItemBLL();
        private GameRulesBLL gameRulesBLL = new GameRulesBLL();
        private GameWindowBLL gameWindowBLL = new GameWindowBLL();
        private ReadDataConfigDAL readDataConfigDAL = new ReadDataConfigDAL();
        
        /// <summary>
        /// 创建游戏角色
        /// </summary>
        public void CreateGameRole()
        {
            var game = Contexts.sharedInstance.game;

            var localData = readDataConfigDAL.GetLocalData();
            var numbering = localData.CurrentRole;
            // The role data is looked up by the saved current role, which also chooses the drill
            // and shield spawned at the end.
            var data = readDataConfigDAL.GetLocalRoleData(numbering);

            var gameObject = roleDAL.CreateGameRole(numbering);

            // The role prefab needs a child named "RoleSprite" that carries the Animator.
            var animator = gameObject.transform.Find("RoleSprite").GetComponent<Animator>();

            var roleEntity = gameObject.SetConstitute(game);
            roleEntity.isControllable = true;
            roleEntity.SetColliderDetection();
            roleEntity.AddCollisionEnterAction(ColliderDetectionConfig.ROLE_BOUNCE, gameRulesBLL.RolePinball);
            roleEntity.AddCollisionEnterAction(ColliderDetectionConfig.ROLE_ATTACK, gameRulesBLL.RoleAttack);
            roleEntity.AddAnimation(animator, null, null);
            roleEntity.SetAttribute();
            // Attributes are set up before ApplyTalentTree, because the talent modifiers are added
            // to these numerics.
            roleEntity.attribute.Init();
            roleEntity.AddAudioAttackSource(new string[] { "GT_Audio_Item_DrillTouchesGround" }, false);
            roleEntity.AddAudioInjuriedSource(new string[] { "GT_Audio_Role_Injuried" }, false);
            roleEntity.AddAudioSuffocateSource(new string[] { "GT_Audio_Role_Suffocate" }, false);

            // Talents are applied before the HUD shield display, so the shown shield already
            // includes boosts.
            ApplyTalentTree(numbering);

            gameWindowBLL.ReplaceRoleIcon(numbering);                      //更换HUD角色头像
            gameWindowBLL.DisplayShieldValue(roleEntity.attribute.ShieldValue);                  //显示护盾值

            // The drill and shield spawn at the controllable entity's transform, so they must come
            // after the role entity is flagged controllable.
            itemBLL.CreateDrill(data.CurrentDrill);
            itemBLL.CreateShield(data.CurrentShield);
        }

        /// <summary>
        /// 角色移动
        /// </summary>
        /// <param name="horizontal"></param>
        public void RoleMovement(float horizontal)
        {
            var roleEntity = Contexts.sharedInstance.game.controllableEntity;
            // Target x values outside -0.5 to 5.5 are ignored, not clamped; for example 6.0 leaves
            // the role where it is.
            if (roleEntity.IsEmpty() || horizontal < -0.5f || horizontal > 5.5f)
                return;

            var roleTransform = roleEntity.view.GameObject.transform;
            // The world x is set first, then the resulting local position is copied into the
            // Position component.
            roleTransform.position = new Vector2(horizontal, roleTransform.position.y);

            var roleLocalPosition = roleTransform.localPosition;
            roleEntity.ReplacePosition(roleLocalPosition.x, roleLocalPosition.y);     //更新角色在视角层的逻辑坐骑
        }

        /// <summary>
        /// 应用天赋树
        /// </summary>
        /// <param name="numbering"></param>
        private void ApplyTalentTree(string numbering)
        {
            var roleData = readDataConfigDAL.GetLocalRoleData(numbering);

            //应用天赋树效果
            foreach (var item in roleData.TalentPoints)
            {
                var talentData = readDataConfigDAL.GetTalentData(item.Numbering);
                // Each point applies the boost at its own index, so 3 points apply
                // AttributeBoost[0], [1] and [2]. Labels like "Name/0" keep each modifier
                // distinct.
                for (int point = 0; point < item.Points; point++)
                {
                    string label = $"{talentData.Name}/{point}";
                    var data = talentData.AttributeBoost[point];
                    ApplyEffects(label, data);
                }
            }

            //创建无人机
            if (roleData.Awake.Points == 1)
            {
                itemBLL.CreateDrone(roleData.CurrentDrone);
            }
        }

        /// <summary>
        /// 应用影响
        /// </summary>
        /// <param name="label"></param>
        /// <param name="boost"></param>
        private void ApplyEffects(string label, AttributeBoost boost)
        {
            // The target numeric is found by the attribute type's enum name. Modify types other
            // than Add and PercentAdd are skipped.
            var numeric = Contexts.sharedInstance.game.controllableEntity.attribute.attributeNameNumerics[boost.AttributeType.ToString()];
            AbilitySystem.Numeric.FloatModifier modifier = new AbilitySystem.Numeric.FloatModifier
            {
                Label = label,
                Value = boost.Value
            };

            switch (boost.ModifyType)
            {
                case NumericalModifyType.Add:
                    numeric.AddAddModifier(modifier);
                    break;
                case NumericalModifyType.PercentAdd:
                    numeric.AddPctAddModifier(modifier);
                    break;
            }
        }

        /// <summary>
        /// 角色复活
        /// </summary>
        public void RoleResurrection()
        {
            // Resurrection builds a brand-new role entity through CreateGameRole, then closes the
            // settlement window.
            CreateGameRole();

            Singleton<MenuManager>.Instance.Close("SettlementWindow");
        }

        /// <summary>
        /// 无敌状态
        /// </summary>
        public void InvincibleState(float duration)
        {
            var game = Contexts.sharedInstance.game;
            var entity = game.controllableEntity;

            // While the shield is locked, AttackPlayer returns early, so neither value can be
            // lowered by a hit.
            entity.attribute.ShieldValue.SetLock(true);
            entity.attribute.OxygenValue.SetLock(true);

            // The timer unlocks the entity captured here, even if a newer role exists by then.
            Timer.Register(duration, () =>
            {
                entity.attribute.ShieldValue.SetLock(false);
                entity.attribute.OxygenValue.SetLock(false);
            });
        }
    }
}
