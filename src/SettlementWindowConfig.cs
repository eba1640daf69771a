/// <summary>
/// 结算界面配置
/// </summary>
public static class SettlementWindowConfig
{
    /// <summary>
    /// NEW_RECORD_TEXT is a child of the FRACTION_TEXT object, and RESURRECTION_BUTTON also sits
    /// under ScoreCalculation.
    /// </summary>
    public const string FRACTION_TEXT = "ScoreCalculation/Fraction";
    public const string  NEW_RECORD_TEXT = "ScoreCalculation/Fraction/NewRecord";
    public const string  GOLD_VALUE = "ScoreCalculation/Gold/Value";
    public const string  RESURRECTION_BUTTON = "ScoreCalculation/ResurrectionButton";
    /// <summary>
    /// Both bottom buttons sit under ButtonTable.
    /// </summary>
    public const string  AGAIN_BUTTON = "ButtonTable/Again";
    public const string  BACK_TO_THE_MENU_BUTTON = "ButtonTable/BackToTheMenu";

}
