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
        [XmlIgnore] public ref List<PiezaPista> IIl1I1 => ref Cables;
        [XmlIgnore] public ref List<DatosCircuito.Elementos> IIl11l => ref E;
        [XmlIgnore] public ref short[] IIl11I => ref Ma;
    }
}
