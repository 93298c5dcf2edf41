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
            ll1ll = elTiempo;
        }
        public static TimeSpan ll1ll = TimeSpan.Zero;
        public static ref TimeSpan tiempo => ref ll1ll;
        public static void Actualizar(TimeSpan elTiempo) { Tiempo(elTiempo); }
    }
}
