/*
 * Unique flag; setting it makes ShockSystem call InputBLL.PhoneVibration.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Unique]
public class ShockComponent : IComponent
{
}
