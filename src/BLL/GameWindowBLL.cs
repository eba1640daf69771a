/*
 * Pushes game screen values into the GameWindow's widgets: the oxygen bar and its text, the depth
 * label, the shield icons, the gold count and the role icon. Every method writes through the one
 * window reference captured when this object is built.
 */
using System;

namespace BLL
{
    public class GameWindowBLL
    {
        DAL.WindowDAL windowDAL=new DAL.WindowDAL();
        /// <summary>
        /// Resolved once at construction, so a later change to what GetWindow returns is not picked
        /// up; the as-cast leaves null if the result is not a GameWindow.
        /// </summary>
        GameWindow window = Singleton<MenuManager>.Instance.GetWindow("GameWindow") as GameWindow;
        /// <summary>
        /// 显示氧气
        /// </summary>
        public void DisplayOxygenBar(AbilitySystem.Numeric.FloatNumeric value)
        {
            // Rounds to two decimals for the text, e.g. 12.346 becomes 1234.6, then 1235, then
            // 12.35.
            var roundedValue = UnityEngine.Mathf.Round(value.Value * 100)/ 100;
            // The bar fill comes from value.Percent(), while the text shows the absolute value.
            window.OxygenBarSlider.value = value.Percent();
            window.OxygenBarValueText.text = String.Format("{0}", roundedValue);
        }
        /// <summary>
        /// 显示深度
        /// </summary>
        public void DisplayDepth(int value)
        {
            window.DepthValueText.text = String.Format("{0} <size=60>M</size>", value);
        }
        /// <summary>
        /// 显示护盾值
        /// </summary>
        public void DisplayShieldValue(AbilitySystem.Numeric.FloatNumeric value)
        {
            var remaining = value.Value;
            // Turns on the first ceil(value) icons: for 2.5 the checks are 2.5, 1.5, 0.5 (on) and
            // then -0.5 (off). A value of 0 or less hides them all, and any excess over the icon
            // count is ignored.
            foreach (var shield in window.ShieldBar)
            {
                shield.SetActive(remaining>0);
                remaining--;
            }
        }
        /// <summary>
        /// 显示金币
        /// </summary>
        public void DisplayGold()
        {
            // Gold is read from the shared Entitas game context, not from saved local data.
            var gold = Contexts.sharedInstance.game.gold.Value;
            window.GoldValueText.text = String.Format("{0}", gold);
        }
        /// <summary>
        /// 替换英雄图标
        /// </summary>
        public void ReplaceRoleIcon(string numbering)
        {

            Numbering.Analyze.Disassemble(numbering, out var type, out var attribute, out var name, out var id_10);
           
            name += "Icon";
            // Keeps the attribute and id but forces the Sprite type, so GT_Prefab_Role_Neodymium
            // becomes GT_Sprite_Role_NeodymiumIcon.
            numbering = Numbering.Analyze.Get(Numbering.NumberingType.Sprite, attribute, name, id_10);
            
            windowDAL.ChangeImage(window.RoleImage, numbering);
        }
    }
}
