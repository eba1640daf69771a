/*
 * Unique shield state, its material and current value; changes trigger ShieldSystem.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Unique]
public class ShieldComponent : IComponent
{
    public Material Material;

    public float Value;
}
