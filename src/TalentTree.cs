/*
 * The talent tree window is built for one role. Init loads the role's saved RoleFormat, gives each
 * slot in mTalents its TalentPoint by position, and unlocks the awake slot only when every normal
 * slot is complete. Bind wires the slot buttons to selection. TryActivateTalent buys a level for
 * CurrentTalent and then re-evaluates the awake slot, so finishing the last normal talent unlocks
 * it at once. Init must run before any activation, because it sets game and mRoleFormat.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Entitas;
using BLL;
using DAL;

/// <summary>
/// 天赋树
/// </summary>
public class TalentTree : MonoBehaviour
{
    [SerializeField] private List<Talent> mTalents = new List<Talent>();    // 天赋列表
    [SerializeField] private Talent mAwake = new Talent();                  // 觉醒天赋
    public Talent CurrentTalent { get { return mCurrentTalent; } set { mCurrentTalent = value; } } // 当前选择天赋
    private Talent mCurrentTalent;                                          // 当前选择天赋
    private GameContext game;                                               // 游戏上下文
    private TalentTreeWindowBLL talentTreeWindowBLL = new TalentTreeWindowBLL();    // 天赋树业务逻辑
    private ReadDataConfigDAL readDataConfigDAL = new ReadDataConfigDAL();          // 读取数据配置数据访问
    private SaveDataConfigDAL saveDataConfigDAL = new SaveDataConfigDAL();          // 保存数据配置数据访问
    private RoleFormat mRoleFormat;                                                 // 人物格式

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(string numbering)
    {
        game = Contexts.sharedInstance.game;
        mRoleFormat = readDataConfigDAL.GetLocalRoleData(numbering);
        var allComplete = true;
        for (int cnt=0;cnt<mTalents.Count;cnt++)
        {
            // Slots and TalentPoints are matched by index, so the role needs at least as many
            // TalentPoints as there are slots, in the same order.
            var point = mRoleFormat.TalentPoints[cnt];
            var format = readDataConfigDAL.GetTalentData(point.Numbering);
            mTalents[cnt].Init(format, point.Points);
            // allComplete stays true only if every normal talent is complete, which is what
            // unlocks the awake talent.
            allComplete &= mTalents[cnt].IsComplete;
        }

        var awake = mRoleFormat.Awake;
        TalentFormat awakeFormat = readDataConfigDAL.GetTalentData(mRoleFormat.Awake.Numbering);
        // The stored awake points are used only when all normal talents are complete; otherwise -1
        // shows the awake slot as locked.
        int awakePoints = allComplete ? awake.Points : -1;
        mAwake.Init(awakeFormat, awakePoints);

        talentTreeWindowBLL.DisplayGold();
        // The first slot is selected at start, so mTalents must not be empty.
        mTalents[0].OnCheckedTalent();
    }

    /// <summary>
    /// 加载
    /// </summary>
    public void Bind()
    {
        OnTalentListener();
    }

    /// <summary>
    /// 天赋结点监听事件
    /// </summary>
    private void OnTalentListener()
    {
        // Each call adds another listener, so calling Bind twice runs OnCheckedTalent twice per
        // click. Every slot needs a Button component.
        foreach (var talent in mTalents) { talent.GetComponent<Button>().onClick.AddListener(talent.OnCheckedTalent); }
        mAwake.GetComponent<Button>().onClick.AddListener(mAwake.OnCheckedTalent);
    }

    /// <summary>
    /// 激活当前天赋
    /// </summary>
    public void TryActivateTalent()
    {
        // CurrentTalent must be set before this runs, or the null reference throws.
        if(mCurrentTalent.TalentFormat.IsAwake) { OnAwakeTalent(); }
        else { ActivateTalent(mCurrentTalent); }
    }

    /// <summary>
    /// 激活天赋并刷新觉醒天赋
    /// </summary>
    /// <param name="talent">天赋</param>
    private void ActivateTalent(Talent talent)
    {
        var allComplete = true;
        // The purchase runs first so that the completion check below sees the new IsComplete
        // values.
        var bought = talent.OnActivateTalent(mRoleFormat);
        foreach (var element in mTalents)
        {
            allComplete &= element.IsComplete;
        }

        var awake = mRoleFormat.Awake;
        TalentFormat awakeFormat = readDataConfigDAL.GetTalentData(mRoleFormat.Awake.Numbering);
        int point = allComplete ? awake.Points : -1;
        // Re-running Init on the awake slot switches it from -1 to its stored points the moment
        // the last normal talent completes.
        mAwake.Init(awakeFormat, point);

        // The upgrade sound plays only when a level was bought.
        if (bought) { game.PlayAudio("GT_Audio_UI_SkillPointUpgrade", false); }
        talentTreeWindowBLL.DisplayGold();
    }

    /// <summary>
    /// 激活觉醒天赋
    /// </summary>
    private void OnAwakeTalent()
    {
        // A locked awake slot returns false, so neither points nor gold change and no sound plays;
        // gold is redisplayed either way.
        if (mAwake.OnActivateTalent(mRoleFormat)) { game.PlayAudio("GT_Audio_UI_SkillPointUpgrade", false); }
        talentTreeWindowBLL.DisplayGold();
    }
}
