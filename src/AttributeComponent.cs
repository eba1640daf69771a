/*
 * Holds an entity's stats as named numeric values in one dictionary, with one read-only property
 * per stat that looks its value up by a fixed key string. AttributeSystem reads this component
 * when destroyed monsters and bricks leave play.
 */
using System.Collections.Generic;
using AbilitySystem.Numeric;
using Entitas;

[Game]
public class AttributeComponent : IComponent
{
    /// <summary>
    /// Keys must match the property strings exactly; a getter whose key was never added throws
    /// KeyNotFoundException.
    /// </summary>
    public Dictionary<string, FloatNumeric> attributeNameNumerics = new Dictionary<string, FloatNumeric>();

    public FloatNumeric HealthValue
    {
        get { return attributeNameNumerics["HealthValue"]; }
    }

    public FloatNumeric ShieldValue
    {
        get { return attributeNameNumerics["ShieldValue"]; }
    }

    public FloatNumeric AttackPower
    {
        get { return attributeNameNumerics["AttackPower"]; }
    }

    public FloatNumeric AttackDefense
    {
        get { return attributeNameNumerics["AttackDefense"]; }
    }

    public FloatNumeric MoveSpeed
    {
        get { return attributeNameNumerics["MoveSpeed"]; }
    }

    public FloatNumeric ShieldRecovery
    {
        get { return attributeNameNumerics["ShieldRecovery"]; }
    }

    public FloatNumeric OxygenValue
    {
        get { return attributeNameNumerics["OxygenValue"]; }
    }

    public FloatNumeric OxygenConsumption
    {
        get { return attributeNameNumerics["OxygenConsumption"]; }
    }

    public FloatNumeric OxygenConsumptionMultiplier
    {
        get { return attributeNameNumerics["OxygenConsumptionMultiplier"]; }
    }
}
