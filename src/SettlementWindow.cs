/*
 * End-of-run results window. Refresh shows the run's depth distance and gold, marks a new record
 * when the distance beats the saved best depth, then saves: the best depth is kept and the gold is
 * added to the stored total. Time is paused while the window is open and resumed just before it
 * closes. Its buttons reload the game scene, return to the menu, or show an ad from the
 * resurrection button; both scene loads first tear down every entity in the game context.
 */
using DAL;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 结算界面
/// </summary>
public class SettlementWindow : WindowComponent
{
	private GameContext game;

    // 分数
    private Text mFractionText;
    // 新纪录
    private Text mNewRecordText;
    // 金币数量
    private Text mGoldText;

    // 再来一次按钮
    private Button mAgainButton;
    // 回到主界面按钮
    private Button mBackToTheMenuButton;
    // 复活按钮
    private Button mResurrectionButton;

    private ReadDataConfigDAL readDataConfigDAL;
    private SaveDataConfigDAL saveDataConfigDAL;

    // 复活出现频率
    private int mResurrectionFrequency = 2;

    public SettlementWindow()
	{
		game = Contexts.sharedInstance.game;

        readDataConfigDAL = new ReadDataConfigDAL();
        saveDataConfigDAL = new SaveDataConfigDAL();
    }

    public override void Init()
	{
		mFractionText = Parent.transform.Find(SettlementWindowConfig.FRACTION_TEXT).GetComponent<Text>();
		mNewRecordText = Parent.transform.Find(SettlementWindowConfig.NEW_RECORD_TEXT).GetComponent<Text>();
		mGoldText = Parent.transform.Find(SettlementWindowConfig.GOLD_VALUE).GetComponent<Text>();

		mAgainButton = Parent.transform.Find(SettlementWindowConfig.AGAIN_BUTTON).GetComponent<Button>();
		mBackToTheMenuButton = Parent.transform.Find(SettlementWindowConfig.BACK_TO_THE_MENU_BUTTON).GetComponent<Button>();
		mResurrectionButton = Parent.transform.Find(SettlementWindowConfig.RESURRECTION_BUTTON).GetComponent<Button>();
    }

    public override void Bind()
	{
		mAgainButton.onClick.AddListener(AgainEvent);
		mBackToTheMenuButton.onClick.AddListener(ReturnToHomePage);

		mResurrectionButton.onClick.AddListener(ResurrectionAdvertise);
    }

	public override void Refresh()
	{
        // StatisticalFraction must run before SaveFraction: once the new best is saved the
        // distance no longer exceeds it, and the record text would never show.
        StatisticalFraction();
        StatisticalGold();

        // Gold is added on every Refresh, so a second refresh of the same result counts the gold
        // twice.
        SaveFraction();
    }

    public override void OnPreOpenWindow()
    {
        Time.timeScale = 0;
    }

    public override void OnPreCloseWindow()
    {
        Time.timeScale = 1;
    }

    /// <summary>
    /// 统计分数
    /// </summary>
    private void StatisticalFraction()
    {
        LocalFormat format = readDataConfigDAL.GetLocalData();

        // Strictly greater: a distance equal to the saved best is not a record.
        bool isDepthRecode = game.depth.Distance > format.Depth;
        mNewRecordText.gameObject.SetActive(isDepthRecode);

        string depthStr = string.Format("{0} <size=80>M</size>", game.depth.Distance);

        // 设置分数
        mFractionText.text = depthStr;
    }

    /// <summary>
    /// 统计金币
    /// </summary>
    private void StatisticalGold()
    {
        string goldStr = string.Format("{0}", game.gold.Value);

        // 设置金币
        mGoldText.text = goldStr;
    }

    /// <summary>
    /// 保存分数
    /// </summary>
    private void SaveFraction()
    {
        LocalFormat format = readDataConfigDAL.GetLocalData();

        // E.g. saved best 40 and distance 55 stores 55; a distance of 30 leaves 40, while saved
        // gold 120 plus 30 from the run becomes 150.
        if (game.depth.Distance > format.Depth)
        {
            format.Depth = game.depth.Distance;
        }

        format.Gold += game.gold.Value;

        saveDataConfigDAL.SetLocalData(format);
    }
	
	/// <summary>
	/// 再来一次按钮事件
	/// </summary>
	private void AgainEvent()
	{
		CleanupEntity();
		
		AssetManager.Instance.LoadScene("GameScene");
	}
	
	/// <summary>
	/// 回到主界面按钮事件
	/// </summary>
    private void ReturnToHomePage()
    {
        CleanupEntity();

        // The window is not closed on the way out, so its pause ends here.
        Time.timeScale = 1;
        AssetManager.Instance.LoadScene("MainScene");
    }

	/// <summary>
	/// 清除场景内的Entity
	/// </summary>
	private void CleanupEntity()
	{
		GameManager gameManager = GameManager.Instance;
		
		gameManager.enabled = false;
		// Systems are stopped before entities are destroyed so reactive systems do not collect the
		// mass removal.
		gameManager.systems.DeactivateReactiveSystems();

		game.ClearComponentPools();
        game.DestroyAllEntities();
		game.Reset();
    }

    /// <summary>
    /// 复活广告
    /// </summary>
    private void ResurrectionAdvertise()
    {
        mResurrectionFrequency--;

        // The ad shows on every press; the counter starts at 2, so the first press leaves 1 and
        // the second reaches 0 and disables the button. Nothing here resets it.
        AdsManager.Instance.ShowAd();

        if (mResurrectionFrequency == 0)
        {
            // 关闭复活按钮
            mResurrectionButton.interactable = false;
        }
    }
}
