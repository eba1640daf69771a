/// <summary>
/// 主窗口配置
/// </summary>
public static class MainWindowConfig
{
    /// <summary>
    /// Single-segment names, with no slash, for the main window's three controls.
    /// </summary>
    public const string START_GAME = "StartGame";
    public const string SELECTION_BUTTON = "SelectionButton";
    public const string CLEAR_DATA_BUTTON = "ClearDataButton";
}
