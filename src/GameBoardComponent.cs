/*
 * Unique board settings: serial number, column count and gap.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Unique]
public class GameBoardComponent : IComponent
{
    public int SerialNumber;

    public int Columns;

    public int Gap;
}
