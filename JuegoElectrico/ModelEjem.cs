/*
 * Pairs a model with its placement matrix and up to two optional textures, which stay null unless
 * the longer constructors supply them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace JuegoElectrico
{
    class ModelEjem
    {
        public Model Mod;
        /// <summary>
        /// Every constructor sets this matrix.
        /// </summary>
        public Matrix transform;

        public Texture2D Texture = null;
        public Texture2D TextureEnv = null;

        

        public ModelEjem( Model Mod, Texture2D text, Matrix trans )
        {
            this.Mod = Mod;
            Texture = text;
            transform = trans;
        }
        public ModelEjem( Model Mod, Texture2D text, Texture2D textu, Matrix trans )
        {
            this.Mod = Mod;
            Texture = text;
            TextureEnv = textu;
            transform = trans;
        }
        /// <summary>
        /// Both textures keep their null defaults here.
        /// </summary>
        public ModelEjem( Model Mod, Matrix trans )
        {
            this.Mod = Mod;
            transform = trans;
        }
    }
}
