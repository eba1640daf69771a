/*
 * Talent tree screen. Init finds the header texts, the TalentTree component, the talent detail
 * texts and the buy and close buttons under Parent; the tree, gold text, detail texts and buy
 * button are also exposed read-only. Bind routes the buy button to TalentTree.TryActivateTalent
 * and lets the tree bind its own events, and Refresh loads the tree's data and then shows the
 * saved best depth.
 */
using DAL;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 天赋树窗口
/// </summary>
public class TalentTreeWindow : WindowComponent
{
	private GameContext game;

    #region 头部

    /// <summary>
    /// 分数
    /// </summary>
    private Text mScoreRecord;
    /// <summary>
    /// 金币数量
    /// </summary>
    private Text mGoldValueText;
	/// <summary>
	/// 钻石数量
	/// </summary>
	private Text mCrystal;

    #endregion

    /// <summary>
    /// 天赋树
    /// </summary>
    private TalentTree mTalentTree;

    #region 天赋详情

    /// <summary>
    /// 天赋名称
    /// </summary>
    private Text mTalentName;
    /// <summary>
    /// 天赋描述
    /// </summary>
    private Text mTalentDescription;

    /// <summary>
    /// 购买按钮
    /// </summary>
    private Button mBuyButton;

    #endregion

    /// <summary>
    /// 关闭窗口按钮
    /// </summary>
    private Button mCloseWindowButton;

    private ReadDataConfigDAL readDataConfigDAL;

    #region GetSet

    /// <summary>
    /// 天赋树
    /// </summary>
    public TalentTree TalentTree
    {
        get
        {
            return mTalentTree;
        }
    }

    /// <summary>
    /// 金币数量
    /// </summary>
    public Text GoldValueText
    {
        get
        {
            return mGoldValueText;
        }
    }

    /// <summary>
    /// 天赋名称
    /// </summary>
    public Text TalentName
    {
        get
        {
            return mTalentName;
        }
    }

    /// <summary>
    /// 天赋描述
    /// </summary>
    public Text TalentDescription
    {
        get
        {
            return mTalentDescription;
        }
    }

    /// <summary>
    /// 购买按钮
    /// </summary>
    public Button BuyButton
    {
        get
        {
            return mBuyButton;
        }
    }

    #endregion

    public TalentTreeWindow()
    {
        game = Contexts.sharedInstance.game;
        readDataConfigDAL = new ReadDataConfigDAL();
    }

    /// <summary>
    /// Every lookup assumes a child exists at the configured path; Transform.Find returns null for
    /// a missing one and the GetComponent call then throws.
    /// </summary>
    public override void Init()
    {
        //头部
        mScoreRecord = Parent.transform.Find(TalentTreeWindowConfig.SCORE_RECORD_VALUE).GetComponent<Text>();
        mGoldValueText = Parent.transform.Find(TalentTreeWindowConfig.GOLD_VALUE).GetComponent<Text>();
		mCrystal = Parent.transform.Find(TalentTreeWindowConfig.CRYSTAL_VALUE).GetComponent<Text>();

        //天赋树
        mTalentTree = Parent.transform.Find(TalentTreeWindowConfig.TALENT_TREE).GetComponent<TalentTree>();

        //天赋详情
        mTalentName = Parent.transform.Find(TalentTreeWindowConfig.TALENT_NAME).GetComponent<Text>();
        mTalentDescription = Parent.transform.Find(TalentTreeWindowConfig.TALENT_DESCRIPTION).GetComponent<Text>();

        mBuyButton = Parent.transform.Find(TalentTreeWindowConfig.BUY_BUTTON).GetComponent<Button>();

        mCloseWindowButton = Parent.transform.Find(TalentTreeWindowConfig.CLOSE_WINDOW_BUTTON).GetComponent<Button>();
    }

    public override void Bind()
    {
        mCloseWindowButton.onClick.AddListener(CloseWindow);

        // The window adds no logic to a purchase; the press goes straight to the tree.
        BuyButton.onClick.AddListener(mTalentTree.TryActivateTalent);

        // Needs Init to have run, since mTalentTree is found there; calling Bind before Init fails
        // on null fields.
        mTalentTree.Bind();
    }

    public override void Refresh()
    {
		// The tree is initialised again with the same fixed data key on every Refresh, not only
		// the first.
		mTalentTree.Init("GT_Data_Role_Neodymium");

        StatisticalFraction();
	}

    /// <summary>
    /// 统计分数
    /// </summary>
    private void StatisticalFraction()
    {
        LocalFormat format = readDataConfigDAL.GetLocalData();

        // Uses the saved best depth, not the current run, as rich text with a smaller M: a best of
        // 55 shows as "55 <size=50>M</size>".
        string scoreStr = string.Format("{0} <size=50>M</size>", format.Depth);

        // 设置分数
        mScoreRecord.text = scoreStr;
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    private void CloseWindow()
    {
        // Closes through MenuManager by name instead of calling Close on itself.
        MenuManager.Instance.Close("TalentTreeWindow");
    }
}
