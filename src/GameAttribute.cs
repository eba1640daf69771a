/*
 * Entitas context attribute that names the context "Game".
 */
using Entitas;

using Entitas.CodeGeneration.Attributes;



public sealed class GameAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public GameAttribute() : base("Game") {

    }

}
