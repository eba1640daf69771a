/*
 * Fills the role selection panel with one card prefab per role numbering, placed under the given
 * transform, followed by a final unknown-role card.
 */
using Common;
using UnityEngine;


namespace BLL
{
    /// <summary>
    /// 英雄选择面板
    /// </summary>
    public class SelectionWindowBLL 
    {
        DAL.WindowDAL windowDAL = new DAL.WindowDAL();
        DAL.ReadDataConfigDAL readDataConfigDAL = new DAL.ReadDataConfigDAL();
        /// <summary>
        /// 创建扮演卡
        /// </summary>
        public void CreateRoleCard(string[] roles, Transform connect)
        {
            foreach (var role in roles)
            {
                Numbering.Analyze.Disassemble(role, out var type, out var attribute, out var name, out var id_10);

                name += "RoleCard";
                // Swaps type and attribute for Prefab and UI and keeps the id, so
                // GT_Data_Role_Neodymium gives GT_Prefab_UI_NeodymiumRoleCard.
                var numbering = Numbering.Analyze.Get(Numbering.NumberingType.Prefab, Numbering.NumberingAttribute.UI, name, id_10);
                
                windowDAL.CreateRoleCard(numbering,connect);
            }
            // This card is appended after the loop, so it comes last even when roles is empty.
            windowDAL.CreateRoleCard("GT_Prefab_UI_UnknownRoleCard", connect);
        }
    }
}
