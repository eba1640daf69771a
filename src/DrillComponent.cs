/*
 * Bullet records its creator entity; Drill and Drone are unique flag components.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class BulletComponent : IComponent
{
    public GameEntity Creator;
}

[Unique]
public class DrillComponent : IComponent
{
}

[Unique]
public class DroneComponent : IComponent
{
}
