/// <summary>
/// 选择界面配置
/// </summary>
public static class SelectionWindowConfig
{
    /// <summary>
    /// The three InfoBox value paths match TalentTreeWindowConfig's paths word for word.
    /// </summary>
    public const string SCORE_RECORD_VALUE = "InfoBox/ScoreRecord/Value";
    public const string GOLD_VALUE = "InfoBox/Gold/Value";
    public const string CRYSTAL_VALUE = "InfoBox/Crystal/Value";

    public const string ROLE_NAME_TEXT = "SelectionBox/RoleName/Text";

    /// <summary>
    /// PlayGame and TalentButton sit under ButtonTable, while the previous and next arrows sit in
    /// SelectionBox.
    /// </summary>
    public const string  PLAY_GAME = "ButtonTable/PlayGame";
    public const string  TALENT_BUTTON = "ButtonTable/TalentButton";
    public const string  LAST_BUTTON = "SelectionBox/LastButton";
    public const string  NEXT_BUTTON = "SelectionBox/NextButton";

    public const string SCROLL_VIEW = "SelectionBox/ScrollView";
    /// <summary>
    /// Continues SCROLL_VIEW's path down through Viewport to Content.
    /// </summary>
    public const string CONTENT = "SelectionBox/ScrollView/Viewport/Content";
}
