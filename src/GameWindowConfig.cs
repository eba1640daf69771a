/// <summary>
/// 主界面配置
/// </summary>
public static class GameWindowConfig
{
    /// <summary>
    /// Slash-separated object paths. The role icon, oxygen bar and shield bar share the
    /// Scoreboard/RoleAttributeBar prefix, and OXYGEN_BAR_VALUE extends OXYGEN_BAR's path.
    /// </summary>
    public const string ROLE_ICON = "Scoreboard/RoleAttributeBar/RoleIcon";
    public const string OXYGEN_BAR = "Scoreboard/RoleAttributeBar/OxygenBar";
    public const string OXYGEN_BAR_VALUE = "Scoreboard/RoleAttributeBar/OxygenBar/HahdleScope/Value";
    public const string SHIELD_BAR = "Scoreboard/RoleAttributeBar/ShieldBar";

    public const string DEPTH_VALUE = "Scoreboard/Depth/Value";
    public const string GOLD_VALUE = "Scoreboard/Gold/Value";

    /// <summary>
    /// A bare name with no parent segment, unlike the scoreboard paths.
    /// </summary>
    public const string SET_UP_BUTTON = "SetUpButton";
}
