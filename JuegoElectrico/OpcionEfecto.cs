using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    class OpcionEfecto
    {

        public Vector4 ColorLuz = new Vector4( 0.8f, 0.8f, 0.8f, 1 );
        public Vector4 ColorSombra = new Vector4( 0, 0, 0, 1 );
        public float IntensidadSombra = 0;

        public Vector3 posicionLuzDefault = new Vector3( 0, -1, 0 );
        public Vector3 PosicionCamara = Vector3.Zero;

        public int Subdivision = 1;

        public float DistanciaMaxima = 100;

        public bool ModificaLuz = false;

        public OpcionEfecto( Vector3 posicionLuz, Vector4 colorluz )
        {
            posicionLuzDefault = posicionLuz;
            ColorLuz = colorluz;
        }
        public OpcionEfecto( Vector3 posicionLuz, Vector4 colorluz, Vector4 colorsom, float intensidadSombra )
        {
            posicionLuzDefault = posicionLuz;
            ColorLuz = colorluz;
            ColorSombra = colorsom;
            IntensidadSombra = intensidadSombra;

        }

    }
}
