using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

using DatosCircuito;

namespace JuegoElectrico
{
    partial class EditorCircuito : DrawableGameComponent
    {
        // Dibujo del editor: sala, pistas, elementos, suelo, cursor, ayuda, menu de pausa y mensajes
        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            GraphicsDevice.BlendState = BlendState.Opaque;
            GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            GraphicsDevice.RasterizerState = RasterizerState.CullNone;
            GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

            // Estancia
            I1lIl.Dibujar_Suelo(l111I, l1l11);
            foreach (ModelEjem I1l1lI in new ModelEjem[] { l111l, l1111, Illll, IlllI, Illl1, IllIl, IllII, IllI1 })
                I1lIl.Dibujar_Pared(I1l1lI, l1l11, II111, new Vector4(0.5f, 0.5f, 0.5f, 1.0f));

            // Marco de la base
            foreach (ModelEjem I1l1lI in new ModelEjem[] { II1Il, II1II, II1I1, II11l })
                I1lIl.Dibujar_Color(I1l1lI, l1l11, new Vector3(0.35f, 0.25f, 0.15f));

            // Suelo pintado
            for (int I1l1l1 = 0; I1l1l1 < I1Il1.Length && I1l1l1 < 40 * 24; I1l1l1++)
                if (I1Il1[I1l1l1] > 0)
                    I1lI1I(I1Il1[I1l1l1], I1l1l1 % 40, I1l1l1 / 40);

            // Pistas colocadas
            for (int I1l1l1 = 0; l1Il1 != null && I1l1l1 < l1IlI.Count && I1l1l1 < l1Il1.Length; I1l1l1++)
            {
                ModelEjem I1l1lI = I1lIIl(l1IlI[I1l1l1]);
                I1l1lI.MundoObjeto = l1Il1[I1l1l1];
                I1lIl.Dibujar_Pista2(I1l1lI, l1l11);

                if (l1IlI[I1l1l1].ll1ll == TipoPista.l11l1)
                {
                    II1lI.MundoObjeto = l1Il1[I1l1l1];
                    I1lIl.Dibujar_Cilindro(II1lI, l1l11, Vector3.One);
                }
            }

            // Pieza que se esta colocando (roja si choca) o la revisada
            if (l1l1I == ModoEditor.IIlI1I || l1l1I == ModoEditor.IIlI11)
            {
                ModelEjem I1l1lI = I1lIIl(l1IIl);
                I1l1lI.MundoObjeto = l1IIl.lI11l() * Matrix.CreateTranslation(0, 0.05f, 0);
                I1lIl.Dibujar_Color(I1l1lI, l1l11, l11lI ? new Vector3(1, 0.2f, 0.2f) : new Vector3(0.2f, 1, 0.2f));
            }

            // Elementos del decorado (en el orden de Il1ll1)
            if (l1I1l != null)
                foreach (Elementos I1l1Il in l1I1l)
                    I1lI11(I1l1Il, Vector3.One);

            if (l1l1I == ModoEditor.IIl1lI && l1II1 != null)
                I1lI11(l1II1, IlIll1() ? new Vector3(0.6f, 1, 0.6f) : new Vector3(1, 0.3f, 0.3f));

            // Cursor
            if ((l1l1I == ModoEditor.IIl1lI && l1II1 == null) || l1l1I == ModoEditor.IIl1Il)
            {
                if (l1l1I == ModoEditor.IIl1Il && I1III > 0)
                    I1lI1I(I1III, I1IIl.X, I1IIl.Y);
                II11I.MundoObjeto = Matrix.CreateScale(1.5f) * Matrix.CreateTranslation(l11I1 + new Vector3(0, 1, 0));
                I1lIl.Dibujar_Color(II11I, l1l11, new Vector3(1, 1, 0));
            }

            // Textos y ventanas
            l1llI.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

            int I1l1I1 = (int)l1l1I;
            l1llI.DrawString(l1l1l, Traductor.lIlll((Cadena)(I1l1I1 < 2 ? 86 + I1l1I1 : 85 + I1l1I1)), new Vector2(61, 41), Color.Black);
            l1llI.DrawString(l1l1l, Traductor.lIlll((Cadena)(I1l1I1 < 2 ? 86 + I1l1I1 : 85 + I1l1I1)), new Vector2(60, 40), Color.White);

            if (l1l1I == ModoEditor.IIl1l1 || l1l1I == ModoEditor.IIl1II)
                I1lIll();
            else if (I1I1I)
            {
                string[] I1l11l = I1lIlI();
                l1llI.Draw(I1lI1, new Rectangle(50, 500, 380, 25 * (I1l11l.Length / 2) + 50), Color.Black * 0.6f);
                l1llI.DrawString(l1lIl, Traductor.lIlll((Cadena)85), new Vector2(60, 505), Color.Yellow);
                for (int I1l1l1 = 0; I1l1l1 + 1 < I1l11l.Length; I1l1l1 += 2)
                {
                    l1llI.DrawString(l1lIl, I1l11l[I1l1l1], new Vector2(60, 535 + 25 * (I1l1l1 / 2)), Color.Yellow);
                    l1llI.DrawString(l1lIl, I1l11l[I1l1l1 + 1], new Vector2(200, 535 + 25 * (I1l1l1 / 2)), Color.White);
                }
            }

            if (l11Il && I1IlI == null)
            {
                l1llI.Draw(I1lI1, new Rectangle(0, 0, 1280, 720), Color.Black * 0.5f);
                for (int I1l1l1 = 0; I1l1l1 < 3; I1l1l1++)
                {
                    string I1l11I = Traductor.lIlll((Cadena)(82 + I1l1l1));
                    l1llI.DrawString(l1lII, I1l11I, new Vector2(640 - l1lII.MeasureString(I1l11I).X / 2, 250 + 70 * I1l1l1), I1l1l1 == l11II ? Color.Yellow : Color.White);
                }
            }

            if (I1IlI != null)
                I1IlI.lIIll(l1llI);

            l1llI.End();

            base.Draw(gameTime);
        }

        // Modelo de una pieza de pista segun su tipo, angulo de curva y longitud
        private ModelEjem I1lIIl(PiezaPista I1lIII)
        {
            if (I1lIII.ll1ll == TipoPista.l11l1) return Ill11;
            if (I1lIII.ll1ll == TipoPista.l11lI) return IlIII;
            if (I1lIII.ll1ll == TipoPista.l11ll)
            {
                if (I1lIII.ll1Il == 90) return IlIll;
                if (I1lIII.ll1Il == 45) return IlIlI;
                if (I1lIII.ll1Il == -90) return IlIl1;
                return IlIIl;
            }
            return I1lIII.ll1II <= 5f ? Ill1I : Ill1l;
        }

        // Baldosa del suelo (material y giro) en la celda indicada
        private void I1lI1I(short I1lI1l, int I1l1ll, int I1l1lI)
        {
            ModelEjem I1lIlI = II1l1[Math.Min(IIll1I(I1lI1l) - 1, II1l1.Length - 1)];
            I1lIlI.MundoObjeto = Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateRotationY(ArcEstado(I1lI1l)) * Matrix.CreateTranslation((I1l1ll - 20) * 5 + 2.5f, 0.02f, (I1l1lI - 12) * 5 + 2.5f);
            I1lIl.Dibujar_Suelo(I1lIlI, l1l11);
        }

        // Elemento del decorado con su modelo (tipo 0-31)
        private void I1lI11(Elementos I1l1Il, Vector3 I1l1I1)
        {
            ModelEjem[] I1l111 = { IlII1, IlI1l, IlI1I, IlI11, Il1ll, Il1lI, Il1l1, Il1Il, Il1II, Il1I1, Il11l, Il11I, Il111, IIlll, IIllI, IIll1,
                IIlIl, IIlII, IIlI1, IIl1l, IIl1I, IIl11, IIIll, IIIlI, IIIl1, IIIIl, IIIII, IIII1, III1l, III1I, III11, II1ll };
            ModelEjem I1lIlI = I1l111[Math.Max(0, Math.Min(I1l1Il.tipo, I1l111.Length - 1))];
            I1lIlI.MundoObjeto = Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateRotationY(I1l1Il.angulo) * Matrix.CreateTranslation(I1l1Il.posicion);
            I1lIl.Dibujar_Cilindro(I1lIlI, l1l11, I1l1I1);
        }

        // Ayuda de cada modo: pares (boton, texto)
        private string[] I1lIlI()
        {
            switch (l1l1I)
            {
                case ModoEditor.IIlI1I:
                    return new string[] { "A", Traductor.lIlll((Cadena)92), "B", Traductor.lIlll((Cadena)93), "LB RB", Traductor.lIlll((Cadena)94), "LT RT X", Traductor.lIlll((Cadena)95),
                        "Y  < >", Traductor.lIlll((Cadena)96), "R", Traductor.lIlll((Cadena)102) };
                case ModoEditor.IIlI11:
                    return new string[] { "A", Traductor.lIlll((Cadena)97), "B", Traductor.lIlll((Cadena)98), "X", Traductor.lIlll((Cadena)95), "Y", Traductor.lIlll((Cadena)88), "R", Traductor.lIlll((Cadena)102) };
                case ModoEditor.IIl1lI:
                    return new string[] { "A", Traductor.lIlll((Cadena)99), "B", Traductor.lIlll((Cadena)100), "LT RT LB RB", Traductor.lIlll((Cadena)94), "X", Traductor.lIlll((Cadena)89),
                        "Y", Traductor.lIlll((Cadena)90), "R", Traductor.lIlll((Cadena)102) };
                default:
                    return new string[] { "A", Traductor.lIlll((Cadena)101), "B", Traductor.lIlll((Cadena)100), "LB RB", Traductor.lIlll((Cadena)94), "X", Traductor.lIlll((Cadena)91),
                        "Y", Traductor.lIlll((Cadena)87), "R", Traductor.lIlll((Cadena)102) };
            }
        }

        // Catalogo de elementos (8x4) o de materiales (32), con los bloqueados marcados
        private void I1lIll()
        {
            l1llI.Draw(I1lI1, new Rectangle(180, 110, 920, 500), Color.Black * 0.7f);
            for (int I1l1l1 = 0; I1l1l1 < 32; I1l1l1++)
            {
                Rectangle I1l11l = new Rectangle(200 + (I1l1l1 % 8) * 110, 130 + (I1l1l1 / 8) * 118, 100, 100);
                bool I1l11I = l1l1I == ModoEditor.IIl1l1 ? I11ll.l1ll1((UnlockableItem)I1l1l1) : I11ll.l1lII(I1l1l1);
                l1llI.Draw(I1l1l, I1l11l, l1l1I == ModoEditor.IIl1l1 ? UiRect.UMapaID(I1l1l1) : UiRect.UColorValv(I1l1l1), I1l11I ? Color.White : Color.Gray * 0.5f);
                l1llI.DrawString(l1lIl, "" + (I1l1l1 + 1), new Vector2(I1l11l.X + 4, I1l11l.Y + 2), Color.White);
                if (!I1l11I)
                    l1llI.DrawString(l1lIl, Traductor.lIlll((Cadena)66), new Vector2(I1l11l.X + 4, I1l11l.Y + 70), Color.Red);
                if (I1l1l1 == I1II1)
                {
                    l1llI.Draw(I1lI1, new Rectangle(I1l11l.X - 4, I1l11l.Y - 4, I1l11l.Width + 8, 4), Color.Yellow);
                    l1llI.Draw(I1lI1, new Rectangle(I1l11l.X - 4, I1l11l.Bottom, I1l11l.Width + 8, 4), Color.Yellow);
                    l1llI.Draw(I1lI1, new Rectangle(I1l11l.X - 4, I1l11l.Y, 4, I1l11l.Height), Color.Yellow);
                    l1llI.Draw(I1lI1, new Rectangle(I1l11l.Right, I1l11l.Y, 4, I1l11l.Height), Color.Yellow);
                }
            }
            l1llI.DrawString(l1lIl, "A " + Traductor.lIlll((Cadena)92) + "    B " + Traductor.lIlll(Cadena.lII1I), new Vector2(200, 580), Color.White);
        }
    }
}
