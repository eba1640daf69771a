/*
 * Moves a monster's transform along a fixed direction at its MoveSpeed attribute, scaled by
 * Time.deltaTime so the speed is per second; Translate uses the transform's local space by
 * default.
 */
using UnityEngine;
using DAL;
using BLL;

namespace BLL
{
    /// <summary>
    /// 怪物AI逻辑层
    /// </summary>
    public class MonsterAIBLL
    {
        private RoleDAL roleDAL = new RoleDAL();
        private GameRulesBLL gameRulesBLL = new GameRulesBLL();
         
        /// <summary>
        /// 朝固定方向移动
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="direction"></param>
        public void DirectionMove(GameEntity entity, Vector2 direction)
        {
            float speed = entity.attribute.MoveSpeed.Value;
            entity.view.GameObject.transform.Translate(direction * speed * Time.deltaTime);
        }
    }
}
