namespace Numbering
{
    /// <summary>
    /// 编号类型
    /// </summary>
    public enum NumberingType
    {
        /// <summary>
        /// The names are written into codes through ToString and parsed back from text, so renaming
        /// a member breaks every existing code that uses it.
        /// </summary>
        Other = 0,
        /// <summary>
        /// 动画
        /// </summary>
        Animation = 1 << 0,
        /// <summary>
        /// 动画控制器
        /// </summary>
        Animator = 1 << 1,
        /// <summary>
        /// 音频
        /// </summary>
        Audio = 1 << 2,
        /// <summary>
        /// 数据文件
        /// </summary>
        Data = 1 << 3,
        /// <summary>
        /// 预制体
        /// </summary>
        Prefab = 1 << 4,
        /// <summary>
        /// 精灵图片
        /// </summary>
        Sprite = 1 << 5
    }
}
