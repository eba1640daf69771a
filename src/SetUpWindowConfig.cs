/// <summary>
/// 设置窗口界面
/// </summary>
public static class SetUpWindowConfig
{
    /// <summary>
    /// Each value-label path is the child named Value under its slider's path; vibration has a
    /// slider path only.
    /// </summary>
    public const string SOUND_EFFECTS_SLIDER = "ButtonTable/SetSoundEffects/Slider";
    public const string SOUND_EFFECTS_VALUE = "ButtonTable/SetSoundEffects/Slider/Value";

    public const string VOLUME_OF_SOUND = "ButtonTable/SetVolumeOfSound/Slider";
    public const string VOLUME_OF_VALUE = "ButtonTable/SetVolumeOfSound/Slider/Value";

    public const string VIBRATION_SLIDER = "ButtonTable/SetVibration/Slider";

    /// <summary>
    /// Button paths under ButtonTable, next to the three slider groups.
    /// </summary>
    public const string  CONTINUE_GAME_BUTTON = "ButtonTable/ContinueGame";
    public const string  BACK_TO_THE_MENU_BUTTON = "ButtonTable/BackToTheMenu";
}
