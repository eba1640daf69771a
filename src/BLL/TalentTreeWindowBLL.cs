/*
 * Drives the talent tree window: it initialises the tree, shows the saved gold total and fills the
 * info panel for a chosen talent. Each method fetches the window again from MenuManager instead of
 * caching it.
 */
using System;

namespace BLL
{
    public class TalentTreeWindowBLL
    {
        DAL.WindowDAL windowDAL=new DAL.WindowDAL();
        DAL.ReadDataConfigDAL readDataConfigDAL=new DAL.ReadDataConfigDAL();
        /// <summary>
        /// 设置天赋树
        /// </summary>
        public void SetTalentTree()
        {
            var talentTreeWindow=Singleton<MenuManager>.Instance.GetWindow("TalentTreeWindow") as TalentTreeWindow;
            // Takes no role argument, so the tree is always built from this one fixed role data
            // numbering.
            talentTreeWindow.TalentTree.Init("GT_Data_Role_Neodymium");
        }
        /// <summary>
        /// 显示金币
        /// </summary>
        public void DisplayGold()
        {
            var talentTreeWindow = Singleton<MenuManager>.Instance.GetWindow("TalentTreeWindow") as TalentTreeWindow;
            // Gold comes from the saved local data, unlike the game screen, which reads the live
            // game context.
            var gold = readDataConfigDAL.GetLocalData().Gold;
            talentTreeWindow.GoldValueText.text = String.Format("{0}", gold);
        }
        /// <summary>
        /// 设置天赋信息
        /// </summary>
        public void SetTalentInfo(Talent talent)
        {
            var talentTreeWindow = Singleton<MenuManager>.Instance.GetWindow("TalentTreeWindow") as TalentTreeWindow;
            var format= talent.TalentFormat;
            talentTreeWindow.TalentName.text = format.Name;
            talentTreeWindow.TalentDescription.text = format.Description;
            // Buying is enabled only for a talent that is buyable and not yet complete; a talent
            // with IsAbleBuy and IsComplete both true gets a disabled button.
            talentTreeWindow.BuyButton.interactable = talent.IsAbleBuy&&!talent.IsComplete;
            // Records the displayed talent on the tree as its current one.
            talentTreeWindow.TalentTree.CurrentTalent= talent;
        }
    }
}
