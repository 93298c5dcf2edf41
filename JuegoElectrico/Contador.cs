/*
 * Keeps one static game time value, written through Tiempo and read from TiempoJuego.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace JuegoElectrico
{
    class Contador
    {
        public static void Tiempo(TimeSpan elTiempo)
        {
            TiempoJuego = elTiempo;
        }
        /// <summary>
        /// Stays zero until Tiempo is first called.
        /// </summary>
        public static TimeSpan TiempoJuego = TimeSpan.Zero;
    }
}
