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
    public enum CarType { lIIlI, lIIl1, lIIIl, lIIII, lIII1, lII1l, lII1I, lII11, lI1ll,
        Standard1 = lIIlI, Standard2 = lIIl1, Standard3 = lIIIl, Light1 = lIIII, Light2 = lIII1, Light3 = lII1l, Sport1 = lII1I, Sport2 = lII11, Sport3 = lI1ll }
    public enum CarModel { l11II, l11I1, l111l,
        Standard = l11II, Light = l11I1, Sport = l111l, avanzado = l11II, adicional = l11I1, novato = l111l }
    public enum Estado : short { Estado0, Estado1, Estado2, Estado3, Estado4 }
    public enum Fase { Fase0, Fase1, Fase2, Fase3, Fase4 }
}
