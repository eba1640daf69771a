/*
 * Unique weight tables that map each brick type and placement type to a float probability value.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Unique]
public class ProbabilityTableComponent : IComponent
{
    public Dictionary<BricksEnum, float> BricksTable = new Dictionary<BricksEnum, float>();
    public Dictionary<PlacementsEnum, float> PlacementsTable = new Dictionary<PlacementsEnum, float>();
}
