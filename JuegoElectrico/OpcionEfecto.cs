/*
 * Plain container of lighting parameters. The defaults give a 0.8 grey light pointing straight
 * down with no specular term, and the constructors overwrite only some fields.
 */
using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    class OpcionEfecto
    {

        public Vector4 ColorLuz = new Vector4( 0.8f, 0.8f, 0.8f, 1 );
        public Vector4 ColorEspecular = new Vector4( 0, 0, 0, 1 );
        public float PotenciaEspecular = 0;

        public Vector3 DireccionLuz = new Vector3( 0, -1, 0 );
        public Vector3 PosicionLuz = Vector3.Zero;

        public int TipoLuz = 1;

        public float DistanciaMaxima = 100;

        public bool IluminacionPorPixel = false;

        /// <summary>
        /// The first argument is stored in DireccionLuz, and PosicionLuz keeps Vector3.Zero.
        /// </summary>
        public OpcionEfecto( Vector3 posicionLuz, Vector4 colorluz )
        {
            DireccionLuz = posicionLuz;
            ColorLuz = colorluz;
        }
        /// <summary>
        /// The third and fourth arguments fill ColorEspecular and PotenciaEspecular.
        /// </summary>
        public OpcionEfecto( Vector3 posicionLuz, Vector4 colorluz, Vector4 colorsom, float intensidadSombra )
        {
            DireccionLuz = posicionLuz;
            ColorLuz = colorluz;
            ColorEspecular = colorsom;
            PotenciaEspecular = intensidadSombra;

        }

    }
}
