/*
 * Bundles a saved circuit's track pieces, element entries and short array as public fields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    public class CircuitoGuardado
    {
        public List<PiezaPista> Cables;
        public List<DatosCircuito.Elementos> E;
        public short[] Ma;
    }
}
