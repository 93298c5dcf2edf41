using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;

namespace JuegoElectrico
{
    public enum Pantalla { Pantalla0, Pantalla1, Pantalla2, Pantalla3, Pantalla4, Pantalla5, Pantalla6, Pantalla7, Pantalla8 }
    public enum Modo { Modo0, Modo1, Modo2 }
    public enum Estado : short { Estado0, Estado1, Estado2, Estado3, Estado4 }
    public enum Fase { Fase0, Fase1, Fase2, Fase3, Fase4 }
}
