/*
 * Unique holder for the background material and the wall materials.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Unique]
public class BackdropComponent : IComponent
{
    public Material BackgroundMaterial;

    public Material[] WallMaterials;
}
