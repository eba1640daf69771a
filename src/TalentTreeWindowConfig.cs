/// <summary>
/// 天赋界面配置
/// </summary>
public static class TalentTreeWindowConfig
{
    /// <summary>
    /// These InfoBox paths are identical to those in SelectionWindowConfig.
    /// </summary>
    public const string SCORE_RECORD_VALUE = "InfoBox/ScoreRecord/Value";
    public const string GOLD_VALUE = "InfoBox/Gold/Value";
    public const string CRYSTAL_VALUE = "InfoBox/Crystal/Value";

    /// <summary>
    /// A single-segment name, unlike the nested TalentInfo paths below.
    /// </summary>
    public const string TALENT_TREE = "TalentTree";

    public const string TALENT_NAME = "TalentInfo/Name/Text";
    public const string TALENT_DESCRIPTION = "TalentInfo/Description";

    /// <summary>
    /// BUY_BUTTON and CLOSE_WINDOW_BUTTON are also bare names with no parent segment.
    /// </summary>
    public const string BUY_BUTTON = "BuyButton";

    public const string CLOSE_WINDOW_BUTTON = "CloseWindowButton";


}
