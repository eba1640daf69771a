/*
 * Turns mouse or touch drags into a world position for the player to move to, and handles phone
 * vibration after the player is hit. On press it records the offset between the pointer and the
 * player. While the button is held it returns the pointer position minus that offset, so the
 * player keeps its distance from the finger instead of jumping under it.
 */
using UnityEngine;
using DAL;
 
namespace BLL
{
    /// <summary>
    /// 输入操作
    /// </summary>
    public class InputBLL
    {
        private ReadDataConfigDAL readDataConfigDAL = new ReadDataConfigDAL();
        /// <summary>
        /// Set on the frame the button goes down and reused on every held frame after.
        /// </summary>
        private Vector3 difference;
        
        public Vector2 GetInput()
        {
            return GetTouchInput();
        }

        private Vector2 GetKBInput()
        {
            return new Vector2(Input.GetAxisRaw("Horizontal"), 0);
        }

        private Vector2 GetTouchInput()
        {
            var player = Contexts.sharedInstance.game.controllableEntity;
            if (player.IsEmpty())
                return Vector2.zero;

            var transform = player.view.GameObject.transform;
            var mousePosition = Input.mousePosition;
            var position = Camera.main.ScreenToWorldPoint(mousePosition);

            if (Input.GetMouseButtonDown(0))
            {
                difference = position - transform.position;
            }

            if(Input.GetMouseButton(0))
            {
                // The z part is dropped by the Vector2 return.
                return position - difference;
            }

            // With no button held, the player's own position comes back, so applying it doesn't
            // move the player.
            return transform.position;
        }

        /// <summary>
        /// 手机震动
        /// </summary>
        public void PhoneVibration()
        {
            var game = Contexts.sharedInstance.game;
            var localData = readDataConfigDAL.GetLocalData();
            // The device vibrates only when the saved Vibration setting is 1.
            if(localData.Vibration == 1)
            {
                Handheld.Vibrate();
            }

            // The flag is cleared either way, which undoes the isShock set by
            // GameRulesBLL.AttackPlayer.
            game.isShock = false;
        }
    }
}
