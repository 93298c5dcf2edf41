// Stands in for XNA 4.0's Microsoft.Xna.Framework.Net namespace, which MonoGame lacks.
// The game only names it in a `using` (PantallaInicio.cs) and calls nothing in it; a namespace exists
// only if it holds a type, so this unused placeholder keeps the `using` valid.
namespace Microsoft.Xna.Framework.Net
{
    internal static class EspacioDeNombresVacio
    {
    }
}
