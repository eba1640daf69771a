/// <summary>
/// 窗口基类
/// </summary>
public interface IWindowBase
{
    /// <summary>
    /// Members have no set calling order here.
    /// </summary>
    void Init();

    void Bind();

    void Refresh();

    void Open();

    void Close();
}
