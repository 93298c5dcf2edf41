/*
 * Declares car enums: nine car types grouped as three models of three variants, the three models
 * themselves, and two five-step sequences with numbered names.
 */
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
    /// <summary>
    /// Each model owns three consecutive values: Standard 0–2, Light 3–5, Sport 6–8, so a CarType
    /// value divided by 3 gives CarModel's order.
    /// </summary>
    public enum CarType { Standard1, Standard2, Standard3, Light1, Light2, Light3, Sport1, Sport2, Sport3 }
    public enum CarModel { Standard, Light, Sport }
    public enum Estado : short { Estado0, Estado1, Estado2, Estado3, Estado4 }
    public enum Fase { Fase0, Fase1, Fase2, Fase3, Fase4 }
}
