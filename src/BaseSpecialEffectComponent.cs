/*
 * Shared effect data: effect names, a 2D position and a parent transform. EffectNames returns a
 * fresh copy of Effects on each read.
 */
using System.Linq;
using Entitas;
using UnityEngine;

public abstract class BaseSpecialEffectComponent : IComponent
{
    public string[] Effects;

    public string[] EffectNames
    {
        get
        {
            return Effects
                .Select(i => i)
                .ToArray();
        }
    }

    public Vector2 Pos;
    public Transform Parent;
}
