/*
 * Floor data: brick and placement lists plus a grid of navigation objects.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

[Game]
public class FloorComponent : IComponent
{
    public List<int> Bricks;

    public List<int> Placements;

    public GameObject[,] NavigationTable;
}
