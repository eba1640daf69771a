// Small working replacement of the Entitas code generator's attributes (they only mark code here;
// nothing is generated).
using System;

namespace Entitas.CodeGeneration.Attributes
{
    /// <summary>Marks a component as belonging to the named context.</summary>
    public class ContextAttribute : Attribute
    {
        public readonly string contextName;

        public ContextAttribute(string contextName)
        {
            this.contextName = contextName;
        }
    }

    /// <summary>Marks a component held by at most one entity.</summary>
    public sealed class UniqueAttribute : Attribute
    {
    }

    /// <summary>Marks a Contexts method to call after its constructor.</summary>
    public sealed class PostConstructorAttribute : Attribute
    {
    }
}
