namespace Numbering
{
    /// <summary>
    /// 编号属性
    /// </summary>
    public enum NumberingAttribute
    {
        /// <summary>
        /// 其他
        /// </summary>
        Other = 0,
        /// <summary>
        /// 效果
        /// </summary>
        Effect = 1 << 0,
        /// <summary>
        /// 环境
        /// </summary>
        Environment = 1 << 1,
        /// <summary>
        /// 物品
        /// </summary>
        Item = 1 << 2,
        /// <summary>
        /// 模组
        /// </summary>
        Modifier= 1 << 3,
        /// <summary>
        /// 角色
        /// </summary>
        Role = 1 << 4,
        /// <summary>
        /// 技能
        /// </summary>
        Skill = 1 << 5,
        /// <summary>
        /// 功能
        /// </summary>
        Task= 1 << 6,
        /// <summary>
        /// UI
        /// </summary>
        UI = 1 << 7,
        /// <summary>
        /// 天赋
        /// </summary>
        Talent = 1 << 8
    }
}
