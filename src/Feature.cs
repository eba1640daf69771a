/*
 * Plain Systems container; both constructors add nothing, and the name is ignored.
 */
using Entitas;
using Entitas.CodeGeneration;

public class Feature : Systems
{
    public Feature(string name)
    {
    }

    public Feature()
    {
    }
}
