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
        int IIll1I(int a) { return TrueArcsegh(a); }
        int IIlIll(int a) { return Arcsegh(a); }
        int TrueArcsegh(int a)
        {
            if (a == 0)
                return 0;
            else
                return (a - 1) / 4 + 1;
        }
        int Arcsegh(int a)
        {
            if (a == 0)
                return 0;
            else
                return (a - 1) * 4 + 1;
        }
        int Archorizontal(int a)
        {
            if (a == 0)
                return 0;
            else
                return a - Arcsegh(TrueArcsegh(a));
        }
        float ArcEstado(int a)
        {
            if (a == 0)
                return 0;
            else
                return (float)MathHelper.PiOver2 * Archorizontal(a);
        }

        protected override void UnloadContent()
        {
            l1ll1.Unload();
            base.UnloadContent();
        }
        #region Audio
        public void Detener()
        {
            if ( !( I1I11 == null ) )
            {
                I1I11.Stop( AudioStopOptions.Immediate );
                I1I11 = null;
            }
            UnloadContent();
        }
        #endregion
    }
}
