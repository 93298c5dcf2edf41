using Microsoft.Xna.Framework;

//Definicion de los datos del archivo circuito

namespace DatosCircuito
{
    /// <summary>
    /// Plain data holder with public fields only; each array stays null until something assigns it.
    /// </summary>
    public class CircuitoDatos
    {
        public PistasDatos[] pistas;
        public Elementos[] elementos;
        public short[] suelo;
        
    }
    public class PistasDatos
    {
        public int tipo; //0 Recta, 1 Curva
        public int angulo; //Solo para las Curvas ?,-90,90
        public Microsoft.Xna.Framework.Vector3 posicion;
        public int anguloCurva; //Solo para las Curvas 0-90
        public float longitud; //Solo para las Rectas
    }
    public class Elementos
    {
        public int tipo;
        public Microsoft.Xna.Framework.Vector3 posicion;
        public float angulo;
    }
    /// <summary>
    /// Settings holder; nothing here enforces the 0-10 volume ranges, so values must be kept in
    /// range where they are set.
    /// </summary>
    public class ParConfig
    {
        public int idi;
        public int volm; //volumen musica (0-10)
        public int vole; //volumen efectos(0-10)
        public int[] circ;
    }
}
