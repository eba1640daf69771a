using System;
/// <summary>
/// 本地格式
/// </summary>
[Serializable]
public class LocalFormat : Format
{
    public int Depth;                   // 层数
    public int Gold;                    // 金币
    /// <summary>
    /// 1 means on, 0 means off.
    /// </summary>
    public int Vibration;               // 震动(1开/0关)
    public float MusicVolume = 10;      // 音乐音量
    public float SoundVolume = 10;      // 音效音量
    /// <summary>
    /// Role chosen when no save exists yet.
    /// </summary>
    public string CurrentRole = "GT_Data_Role_Neodymium";   // 当前人物
}
