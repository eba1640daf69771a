/*
 * Role selection window. It builds one card per role into a horizontal scroll content and pages
 * through the cards with previous and next buttons. It shows the best depth and gold from local
 * save data, and enables play only for a role found in local role data. Refresh counts the pages,
 * jumps to page 0 and reloads the stats. ChangePage moves the scroll view, and ChangePageText
 * clamps mNowPage and sets the paging buttons.
 */
using BLL;
using DAL;
using UnityEngine;
using UnityEngine.UI;

public class SelectionWindow : WindowComponent
{
    
    public int GetPageNum { 
        get { return mNowPage; } 
    }
    GameContext game;
    private Text mScoreRecord;
    private Text mGole;
    private Text mCrystal;
    private Text mRoleName;
    private Button mTalentButton;
    private Button mPlayButton;
    private Button mLastButton;
    private Button mNextButton;
    private HorizontalLayoutGroup mConnect;
    private ScrollRect mScrollRect;
    /// <summary>
    /// Index of the current page; ChangePageText clamps it against the last page index.
    /// </summary>
    private int mNowPage;
    private int mPageCount;
    private float mPageAreaSize;
    private string[] mRoleList;
    private SelectionWindowBLL selectionWindowBLL;
    private ReadDataConfigDAL readDataConfigDAL;

    private SaveDataConfigDAL saveDataConfigDAL;

    public SelectionWindow()
    {
        game = Contexts.sharedInstance.game;
        selectionWindowBLL = new SelectionWindowBLL();
        readDataConfigDAL = new ReadDataConfigDAL();
        saveDataConfigDAL = new SaveDataConfigDAL();
    }
    
    public override void Init()
    {
        mScoreRecord = Parent.transform.Find(SelectionWindowConfig.SCORE_RECORD_VALUE).GetComponent<Text>();
        mGole = Parent.transform.Find(SelectionWindowConfig.GOLD_VALUE).GetComponent<Text>();
        mCrystal = Parent.transform.Find(SelectionWindowConfig.CRYSTAL_VALUE).GetComponent<Text>();
        mRoleName = Parent.transform.Find(SelectionWindowConfig.ROLE_NAME_TEXT).GetComponent<Text>();
        mPlayButton = Parent.transform.Find(SelectionWindowConfig.PLAY_GAME).GetComponent<Button>();
        mTalentButton = Parent.transform.Find(SelectionWindowConfig.TALENT_BUTTON).GetComponent<Button>();
        mLastButton = Parent.transform.Find(SelectionWindowConfig.LAST_BUTTON).GetComponent<Button>();
        mNextButton = Parent.transform.Find(SelectionWindowConfig.NEXT_BUTTON).GetComponent<Button>();
        mConnect = Parent.transform.Find(SelectionWindowConfig.CONTENT).GetComponent<HorizontalLayoutGroup>();
        mScrollRect = Parent.transform.Find(SelectionWindowConfig.SCROLL_VIEW).GetComponent<ScrollRect>();
        // Cards are created once, in Init, so Refresh can count them as children of the content.
        LoadRoleCard();
    }

    public override void Bind()
    {
        mPlayButton.onClick.AddListener(PlayGame);
        mTalentButton.onClick.AddListener(OpenTalentWindow);
        mScrollRect.onValueChanged.AddListener(OnScrollRectValueChanged);
        mLastButton.onClick.AddListener(() => { this.Paging(-1);});
        mNextButton.onClick.AddListener(() => { this.Paging(1);});
    }

    public override void Refresh()
    {
        mPageCount = mConnect.transform.childCount;
        // One page gives a step of 1, placing it at 0; for example, 3 pages give steps of 0.5,
        // placing the pages at 0, 0.5 and 1.
        mPageAreaSize = 1.0f / Mathf.Max(1, mPageCount - 1);
    
        ChangePage(0);
        StatisticalFraction();
        StatisticalGold();
    }

    private void PlayGame()
    {
        AssetManager.Instance.LoadScene("GameScene");
    }

    private void LoadRoleCard()
    {
        // OnScrollRectValueChanged reads the role for page n as entry n of this array.
        mRoleList = new string[]{
            "GT_Data_Role_Neodymium",
        };
        selectionWindowBLL.CreateRoleCard(mRoleList,mConnect.transform);
    }

    private void StatisticalFraction() {

        LocalFormat localFormat = readDataConfigDAL.GetLocalData();
        // The depth is followed by an M that rich text renders at size 50.
        var total = string.Format("{0} <size=50>M</size>", localFormat.Depth);
        mScoreRecord.text = total;
    }

    private void StatisticalGold() {

        LocalFormat localFormat = readDataConfigDAL.GetLocalData();
        var total = string.Format("{0}", localFormat.Gold);
        mGole.text = total;

    }

    private void OpenTalentWindow()
    {
        MenuManager.Instance.Open("TalentTreeWindow");
    }
    private void OnScrollRectValueChanged(Vector2 vector) {

        bool isInteractable = false;
        string name = "???";
        // The scroll position itself is not read: the role shown follows mNowPage, and a page with
        // no matching entry shows "???" with play disabled.
        if (GetPageNum < mRoleList.Length)
        {
            var roleName = mRoleList[GetPageNum];
            var data = readDataConfigDAL.GetLocalRoleData(roleName);
            // Play is enabled only when local data holds this role, while the name comes from
            // GetLocalRoleData either way.
            isInteractable = readDataConfigDAL.ContainLocalRoleData(roleName);
            name = data.Name;
        }
        mPlayButton.interactable = isInteractable;
        mRoleName.text = name;

    }
    private void Paging(int num)
    {
        // Any step is reduced to one page, so Paging(3) moves by 1.
        num = num < 0 ? -1 : 1;
        // On the first page, a step of -1 clamps back to 0, which equals mNowPage, so nothing
        // changes.
        int nextPageIndex = Mathf.Clamp(mNowPage + num, 0, mPageCount - 1);
        if (mNowPage == nextPageIndex)
        {
            return;
        }
        ChangePage(nextPageIndex);
    }

    private void ChangePage(int pageNum)
    {
        // An index past the last page falls back to the last page, or to 0 when there are no
        // pages.
        if (pageNum >= mPageCount)
        {
            pageNum = Mathf.Max(0, mPageCount - 1);
        }

        mNowPage = pageNum;
        ChangePageText(pageNum);

        // Page 0 maps to 0 and the last page maps to 1.
        mScrollRect.horizontalNormalizedPosition = mNowPage * mPageAreaSize;

        ChangePageText(mNowPage);
    }

    private void ChangePageText(int num)
    {
        int maxPage = mPageCount - 1;
        mNowPage = Mathf.Clamp(num, 0, maxPage);

        // With a single page, both buttons stay disabled.
        if (maxPage == 0)
        {
            mLastButton.interactable = false;
            mNextButton.interactable = false;
            return;
        }
        mLastButton.interactable = true;
        mNextButton.interactable = true;

        // With 3 pages, page 0 disables Last, page 2 disables Next, and page 1 leaves both
        // enabled.
        if (mNowPage == 0 && mLastButton.interactable)
        {
            mLastButton.interactable = false;
        }

        if (mNowPage >= maxPage && mNextButton.interactable)
        {
            mNextButton.interactable = false;
        }

        if (mNowPage > 0 && !mLastButton.interactable)
        {
            mLastButton.interactable = true;
        }

        if (mNowPage < maxPage && !mNextButton.interactable)
        {
            mNextButton.interactable = true;
        }
    }
}
