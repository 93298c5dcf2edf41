/*
 * Maps floor tile numbers to a material and a quarter-turn rotation, with tile 0 as the plain
 * case, and stops the music before unloading content when the editor shuts down.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JuegoElectrico
{
    /// <summary>
    /// This is a game component that implements IUpdateable.
    /// </summary>
    partial class EditorCircuito : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Tiles from 1 up come in blocks of four per material, so tile 7 gives (7-1)/4+1 = 2.
        /// </summary>
        int MaterialDeBaldosa(int baldosa)
        {
            if (baldosa == 0)
                return 0;
            else
                return (baldosa - 1) / 4 + 1;
        }
        int PrimeraBaldosaDeMaterial(int material)
        {
            if (material == 0)
                return 0;
            else
                return (material - 1) * 4 + 1;
        }
        /// <summary>
        /// Offset inside the block of four, 0 to 3: tile 7 minus first tile 5 gives 2.
        /// </summary>
        int GiroDeBaldosa(int baldosa)
        {
            if (baldosa == 0)
                return 0;
            else
                return baldosa - PrimeraBaldosaDeMaterial(MaterialDeBaldosa(baldosa));
        }
        /// <summary>
        /// Turns the offset into quarter turns in radians, so tile 7 gives Pi.
        /// </summary>
        float AnguloDeBaldosa(int baldosa)
        {
            if (baldosa == 0)
                return 0;
            else
                return MathHelper.PiOver2 * GiroDeBaldosa(baldosa);
        }

        protected override void UnloadContent()
        {
            Contenedor.Unload();
            base.UnloadContent();
        }
        #region Audio
        /// <summary>
        /// Stops the music at once and clears the reference so a repeated call skips it, then runs
        /// UnloadContent.
        /// </summary>
        public void Detener()
        {
            if ( musica != null )
            {
                musica.Stop( AudioStopOptions.Immediate );
                musica = null;
            }
            UnloadContent();
        }
        #endregion
    }
}
