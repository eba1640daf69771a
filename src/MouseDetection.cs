/*
 * Relays Unity's mouse messages for this object's collider to callbacks registered in six
 * Dictionaries, one per event. Keying callbacks by string lets callers replace or remove their own
 * handler without touching the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 鼠标事件检测
/// </summary>
public class MouseDetection : MonoBehaviour
{
    public Dictionary<string, Action> EnterActions = new Dictionary<string, Action>();
    public Dictionary<string, Action> DownActions = new Dictionary<string, Action>();
    public Dictionary<string, Action> DragActions = new Dictionary<string, Action>();
    public Dictionary<string, Action> UpActions = new Dictionary<string, Action>();
    public Dictionary<string, Action> ExitActions = new Dictionary<string, Action>();
    public Dictionary<string, Action> OverActions = new Dictionary<string, Action>();

    /// <summary>
    /// ToArray takes a snapshot, so a handler can add or remove entries during the call without
    /// breaking enumeration. Handlers run in the Dictionary's enumeration order.
    /// </summary>
    void OnMouseEnter() { foreach (var action in EnterActions.Values.ToArray()) { action(); } }
    void OnMouseDown() { foreach (var action in DownActions.Values.ToArray()) { action(); } }
    void OnMouseDrag() { foreach (var action in DragActions.Values.ToArray()) { action(); } }
    void OnMouseUp() { foreach (var action in UpActions.Values.ToArray()) { action(); } }
    void OnMouseExit() { foreach (var action in ExitActions.Values.ToArray()) { action(); } }
    void OnMouseOver() { foreach (var action in OverActions.Values.ToArray()) { action(); } }
}
