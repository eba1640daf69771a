using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 窗口基类
/// </summary>
public abstract class WindowComponent : IWindowBase
{
    /// <summary>
    /// 窗体游戏物体
    /// </summary>
    public GameObject Parent;

    /// <summary>
    /// 是不是弹出式窗口
    /// </summary>
    public bool IsPopups;

    /// <summary>
    /// Popups opened on top of this window. They are closed together with it, in stack order from
    /// the newest.
    /// </summary>
    public Stack<WindowComponent> OpenPopupsStack = new Stack<WindowComponent>();

    /// <summary>
    /// 初始化，初次载入unity场景运行
    /// </summary>
    public virtual void Init()
    {

    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    public virtual void Bind()
    {

    }

    /// <summary>
    /// 刷新面板
    /// </summary>
    public virtual void Refresh()
    {

    }

    /// <summary>
    /// 打开面板
    /// </summary>
    public virtual void Open()
    {
        // Making it the last sibling draws this window above the others under the same parent.
        Parent.SetActive(true);
        Parent.transform.SetAsLastSibling();
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    public virtual void Close()
    {
        Parent.SetActive(false);

        // Each child popup gets its pre-close hook, then Close, then its post-close hook. Pause
        // and input state are restored this way.
        foreach (var childWindow in OpenPopupsStack)
        {
            if (childWindow != null) childWindow.OnPreCloseWindow();

            if (childWindow != null) childWindow.Close();

            if (childWindow != null) childWindow.OnPostCloseWindow();
        }

        // Emptied so a later Close does not close the same popups again.
        OpenPopupsStack.Clear();
    }

    /// <summary>
    /// 打开窗口前（窗口显示前）
    /// </summary>
    public virtual void OnPreOpenWindow()
    {

    }

    /// <summary>
    /// 打开窗口后（窗口显示后）
    /// </summary>
    public virtual void OnPostOpenWindow()
    {

    }

    /// <summary>
    /// 关闭窗口前（窗口关闭前）
    /// </summary>
    public virtual void OnPreCloseWindow()
    {

    }

    /// <summary>
    /// 关闭窗口后（窗口关闭后）
    /// </summary>
    public virtual void OnPostCloseWindow()
    {

    }
}
