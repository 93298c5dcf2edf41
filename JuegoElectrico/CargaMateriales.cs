/*
 * Plain data holders for rendering: a model paired with its texture and world matrix, and a light
 * with colours, direction, position and settings. Constructors set only some fields; the rest keep
 * the defaults below.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace JuegoElectrico
{
    class Modelo3D
    {
        public Model modelo;
        public Texture2D textura;
        public Matrix posicion;

        public Modelo3D(Model mode, Texture2D tex, Matrix posi)
        {
            modelo = mode;
            textura = tex;
            posicion = posi;
        }
    }

    class Luz3D
    {
        public Vector4 colorDiffuse = new Vector4(0.8f, 0.8f, 0.8f, 1);
        public Vector4 colorSpecular = new Vector4(0, 0, 0, 1);
        public float potenciaSpecular = 0;
        /// <summary>
        /// The default direction points straight down the Y axis.
        /// </summary>
        public Vector3 direccion = new Vector3(0, -1.0f, 0);
        public Vector3 posicion = new Vector3(0, 0, 0);
        public int tipo = 1;
        public float degradado = 100;
        public bool pixelShader = false;

        /// <summary>
        /// Specular keeps its default here: black with power 0.
        /// </summary>
        public Luz3D(Vector3 dire, Vector4 colorDiffu)
        {
            direccion = dire;
            colorDiffuse = colorDiffu;
        }

        public Luz3D(Vector3 dire, Vector4 colorDiffu, Vector4 colorSpe, float potSpecular)
        {
            direccion = dire;
            colorDiffuse = colorDiffu;
            colorSpecular = colorSpe;
            potenciaSpecular = potSpecular;
        }
    }
}
