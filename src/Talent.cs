/*
 * Each node in the talent tree holds a TalentFormat and a purchased-points count, and turns them
 * into text, price, icon and the IsComplete and IsAbleBuy flags. Init sets the state and calls
 * Refresh. OnActivateTalent spends gold, saves LocalFormat, writes the new count into the shared
 * RoleFormat and saves it, then reselects the node through TalentTreeWindowBLL. An awake talent
 * has one level costing 100; a normal talent has one level per AttributeBoost entry.
 */
using DAL;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 天赋
/// </summary>
public class Talent : MonoBehaviour
{
    public TalentFormat TalentFormat { get { return mTalentFormat; } }                      // 天赋格式
    private TalentFormat mTalentFormat;                                                     // 天赋格式
    /// <summary>
    /// Levels bought so far; -1 is passed in for an awake talent that is still locked, which blocks
    /// both display of a price and purchase.
    /// </summary>
    private int mActivatePoints;                                                            // 激活天赋点数
    [SerializeField] private Image mTalentIcon;                                             // 天赋图标
    [SerializeField] private Text mTalentPoints;                                            // 天赋点数文本
    [SerializeField] private Text mPrice;                                                   // 价格文本
    public bool IsComplete { get { return mIsComplete; } }                                  // 已完成
    private bool mIsComplete;                                                               // 已完成
    public bool IsAbleBuy { get { return mIsAbleBuy; } }                                    // 可以购买
    private bool mIsAbleBuy;                                                                // 可以购买
    private WindowDAL windowDAL = new WindowDAL();
    private BLL.TalentTreeWindowBLL talentTreeWindowBLL = new BLL.TalentTreeWindowBLL();    // 天赋树业务逻辑
    private ReadDataConfigDAL readDataConfigDAL = new ReadDataConfigDAL();                  // 读取数据配置数据访问
    private SaveDataConfigDAL saveDataConfigDAL = new SaveDataConfigDAL();                  // 保存数据配置数据访问

    /// <summary>
    /// 初始化天赋
    /// </summary>
    public void Init(TalentFormat format, int point)
    {
        windowDAL.ChangeImage(mTalentIcon, format.Numbering);
        mTalentFormat = format;
        mActivatePoints = point;
        Refresh();
    }

    /// <summary>
    /// 刷新文本
    /// </summary>
    private void Refresh()
    {
        if (mTalentFormat.IsAwake)
        {
            // An awake talent completes at exactly 1 point; reaching it swaps the icon to the one
            // keyed by the converted numbering and returns early, skipping the reset of
            // mIsComplete below.
            if (mActivatePoints == 1)
            {
                mTalentPoints.text = "已完成!";
                mPrice.gameObject.SetActive(false);
                mIsAbleBuy = false;
                var numbering = Numbering.Analyze.Conversion(mTalentFormat.Numbering, 1);
                windowDAL.ChangeImage(mTalentIcon, numbering);
                mIsComplete = true;
                return;
            }
            else if(mActivatePoints == -1)
            {
                // Locked state: the awake talent stays unbuyable until TalentTree sees every
                // normal talent complete.
                mTalentPoints.text = "添加未达成！";
                mPrice.gameObject.SetActive(false);
                mIsAbleBuy = false;
            }
            else
            {
                // With 0 points this shows "0/1" and a fixed price of 100, the same amount
                // OnActivateTalent charges.
                mTalentPoints.text = $"{mActivatePoints}/1";
                mPrice.gameObject.SetActive(true);
                mPrice.text = "100";
                mIsAbleBuy = true;
            }
            mIsComplete = false;
        }
        else
        {
            // With 3 AttributeBoost entries, 3 or more points means complete; 1 point shows "1/3"
            // and the Price of entry 1, the next level.
            if (mActivatePoints >= mTalentFormat.AttributeBoost.Count)
            {
                mTalentPoints.text = "已完成!";
                mPrice.gameObject.SetActive(false);
                mIsAbleBuy = false;
                var numbering = Numbering.Analyze.Conversion(mTalentFormat.Numbering, 1);
                windowDAL.ChangeImage(mTalentIcon, numbering);
                mIsComplete = true;
            }
            else
            {
                mTalentPoints.text = $"{mActivatePoints}/{mTalentFormat.AttributeBoost.Count}";
                mPrice.text = mTalentFormat.AttributeBoost[mActivatePoints].Price.ToString();
                mIsAbleBuy = true;
                mIsComplete = false;
            }
        }
    }

    /// <summary>
    /// 选择天赋
    /// </summary>
    public void OnCheckedTalent()
    {
        talentTreeWindowBLL.SetTalentInfo(this);
    }

    /// <summary>
    /// 激活天赋
    /// </summary>
    /// <returns>Whether a level was bought.</returns>
    public bool OnActivateTalent(RoleFormat format)
    {
        // A locked awake talent (-1) cannot be bought, and the selection is not refreshed either.
        if (mActivatePoints < 0) { return false; }
        LocalFormat localData = readDataConfigDAL.GetLocalData();

        // For a normal talent the price comes from the entry at the current count: with 2 points,
        // entry 2's Price is charged.
        var price = mTalentFormat.IsAwake ? 100 : mTalentFormat.AttributeBoost[mActivatePoints].Price;
        bool bought = localData.Gold >= price;
        if (bought)
        {
            mActivatePoints += 1;
            // With 250 gold and a price of 100, Gold drops to 150 and the count goes up by one
            // before both are saved.
            localData.Gold -= price;
            saveDataConfigDAL.SetLocalData(localData);
            UpdateRoleData(format);
            Refresh();
        }
        // Runs whether or not the purchase succeeded, so the info panel always reflects the
        // current state.
        OnCheckedTalent();
        return bought;
    }

    /// <summary>
    /// 更新人物数据
    /// </summary>
    private void UpdateRoleData(RoleFormat format)
    {
        // The RoleFormat is changed in place; TalentTree passes its own mRoleFormat, so its later
        // checks see the new count.
        if (mTalentFormat.IsAwake) { format.Awake.Points = mActivatePoints; }
        else
        {
            foreach (var point in format.TalentPoints)
            {
                // Only the first TalentPoint with a matching Numbering is updated.
                if (point.Numbering == mTalentFormat.Numbering)
                {
                    point.Points = mActivatePoints;
                    break;
                }
            }
        }
        // The whole RoleFormat is saved after every purchase, not just the changed point.
        saveDataConfigDAL.SetLocalRoleData(format);
    }
}
