/*
 * Creates, caches and stacks UI windows by name. On first use, Open builds a window from a prefab
 * whose path Analyze resolves and runs its Init and Bind once. Every open then runs the pre-open
 * hook, Open, the post-open hook and Refresh. Full windows go on OpenWindowStack, and popups go on
 * the popup stack of the window at its top. Close reverses this and reopens the window underneath,
 * and GetWindow(name) builds a window without opening it.
 */
using Numbering;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MenuManager : Singleton<MenuManager>
{
    /// <summary>
    /// Every window created so far, keyed by the name passed to Open or GetWindow; nothing here
    /// removes an entry.
    /// </summary>
    public Dictionary<string, WindowComponent> AllWindowDict;
    public Stack<WindowComponent> OpenWindowStack;

    public MenuManager()
    {
        AllWindowDict = new Dictionary<string, WindowComponent>();
        OpenWindowStack = new Stack<WindowComponent>();
    }
    
    /// <summary>
    /// 开窗时调用生命周期
    /// OnPreOpenWindow->Open->OnPostOpenWindow
    /// </summary>
    /// <param name="name"></param>
    public void Open(string name)
    {
        // The path is used only when the window is not cached yet.
        var path = Analyze.Get(NumberingType.Prefab, NumberingAttribute.UI, name);
        if (AllWindowDict.TryGetValue(name, out WindowComponent window))
        {
            window?.OnPreOpenWindow();
            
            window.Open();
            // A popup needs a full window already on the stack, since Peek on an empty stack
            // throws InvalidOperationException.
            if (window.IsPopups)
            {
                OpenWindowStack.Peek().OpenPopupsStack.Push(window);
            }
            else
            {
                OpenWindowStack.Push(window);
            }

            window?.OnPostOpenWindow();
            window.Refresh();
            
            return;
        }

        // The name must be a type name that Type.GetType can resolve, for example "MainWindow",
        // and the type needs a parameterless constructor.
        window = (WindowComponent)Activator.CreateInstance(Type.GetType(name));
        var windowObject = GenerateCommon.Generate(path, Vector3.zero, transform);
        // Parent is set before Init because Init finds its widgets under Parent, and Bind comes
        // after Init because it wires the widgets Init found.
        window.Parent = windowObject;
        window.Init();
        window.Bind();

        window?.OnPreOpenWindow();

        window.Open();
        AllWindowDict.Add(name, window);
        if (window.IsPopups)
        {
            OpenWindowStack.Peek().OpenPopupsStack.Push(window);
        }
        else
        {
            OpenWindowStack.Push(window);
        }

        window?.OnPostOpenWindow();

        window.Refresh();
    }

    /// <summary>
    /// 关窗时调用生命周期
    /// OnPreCloseWindow->Close->OnPostCloseWindow
    /// </summary>
    /// <param name="name"></param>
    public void Close(string name)
    {
        
        if (AllWindowDict.TryGetValue(name, out WindowComponent window))
        {
            if (!window.IsPopups)
            {
                // The top of the stack is popped whatever name was passed, so callers close the
                // topmost full window.
                window = OpenWindowStack.Pop();
                
                window?.OnPreCloseWindow();
                
                window.Close();
                // The window now on top goes through its full open sequence and is refreshed
                // before the closed window's post-close hook runs.
                WindowComponent topWindow = OpenWindowStack.Peek();

                topWindow?.OnPreOpenWindow();
                
                topWindow.Open();
                topWindow.Refresh();
                
                topWindow?.OnPostOpenWindow();
                
                window?.OnPostCloseWindow();
            }
            else
            {
                WindowComponent topWindow = OpenWindowStack.Peek();
                if (OpenWindowStack.Count>0)
                {
                    WindowComponent pWindow = topWindow.OpenPopupsStack.Pop();
                    
                    pWindow?.OnPreCloseWindow(); 
                    
                    pWindow.Close();
                    
                    pWindow?.OnPostCloseWindow();
                }
                
               
            }
        }
    }

    public void Refresh(string name)
    {
        AllWindowDict[name].Refresh();
    }

    public void CloseAll()
    {
        // Each window's Close also closes its popups; the stack is then emptied.
        foreach (var window in OpenWindowStack)
        {
            window.Close();
        }
        OpenWindowStack.Clear();
    }

    public IWindowBase GetWindow()
    {
        return OpenWindowStack.Peek();
    }

    public IWindowBase GetWindow(string name)
    {
        if (AllWindowDict.TryGetValue(name, out WindowComponent window))
        {
            return window;
        }
        
        // Built and cached as in Open, but not opened or stacked; a later Open(name) takes the
        // cached branch.
        window = (WindowComponent)Activator.CreateInstance(Type.GetType(name));
        var path = Analyze.Get(NumberingType.Prefab, NumberingAttribute.UI, name);
        var windowObject = GenerateCommon.Generate(path, Vector3.zero, transform);
        window.Parent = windowObject;
        window.Init();
        window.Bind();
        AllWindowDict.Add(name, window);
        
        return window;
    }
}
