/*
 * Empty internal class with no members, visible only inside its own assembly.
 */
namespace Entitas.CodeGeneration.Unity.Editor
{
    internal class Compile
    {
     
    }
}
