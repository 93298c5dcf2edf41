using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JuegoElectrico
{
    public class IndicadorEspera
    {
        Texture2D textura;
        SpriteFont fuente;
        llll1l cronometro;
        double duracion;
        float giro;
        TimeSpan inicio;
        public IndicadorEspera(Texture2D texturaIndicador, SpriteFont fuenteTexto)
        {
            textura = texturaIndicador;
            fuente = fuenteTexto;
        }
        public void Iniciar()
        {
            cronometro = new llll1l();
            giro = 0;
            duracion = 0;
            inicio = lll11l.ll1ll;
        }
        public void Iniciar(double segundos)
        {
            cronometro = new llll1l();
            giro = 0;
            duracion = segundos;
            inicio = lll11l.ll1ll;
        }
        public void Empezar() { Iniciar(); }
        public void Terminar() { Detener(); }
        public bool EnProceso() { return EstaActivo(); }
        public void Detener()
        {
            cronometro = null;
        }
        public bool EstaActivo()
        {
            return cronometro != null;
        }
        public void Dibujar(SpriteBatch spriteBatch)
        {
            if (cronometro != null)
            {
                String texto;
                if (duracion == 0 || cronometro.ll1II().TotalSeconds < duracion)
                {
                    texto = lll1lI.lIlll(lll1Il.Ill11) + "...";
                    spriteBatch.DrawString(fuente, texto,
                        new Vector2(989-fuente.MeasureString(texto).X, 599), Color.Black);
                    spriteBatch.DrawString(fuente, texto,
                        new Vector2(990-fuente.MeasureString(texto).X, 600), Color.White);
                    spriteBatch.Draw(textura, new Vector2(1075, 575), new Rectangle?(lll1II.ll1ll(lll1I1.IlllI)),
                        Color.White, 0, new Vector2(lll1II.ll1ll(lll1I1.IlllI).Height / 2, lll1II.ll1ll(lll1I1.IlllI).Width / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.Draw(textura, new Vector2(1075, 575), new Rectangle?(lll1II.ll1ll(lll1I1.Illl1)),
                        Color.White, giro, new Vector2(lll1II.ll1ll(lll1I1.Illl1).Height / 2, lll1II.ll1ll(lll1I1.Illl1).Width / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.Draw(textura, new Vector2(1075, 575), new Rectangle?(lll1II.ll1ll(lll1I1.IllIl)),
                        Color.White, giro * 1.3f, new Vector2(lll1II.ll1ll(lll1I1.IllIl).Height / 2, lll1II.ll1ll(lll1I1.IllIl).Width / 2), 1, SpriteEffects.None, 0);
                    giro += 0.052333336f;
                }
                else if (duracion > 0)
                    cronometro = null;
            }
        }
        public void DibujarAlterno(SpriteBatch spriteBatch)
        {
            if (cronometro != null)
            {
                String texto;
                if (duracion == 0 || cronometro.ll1II().TotalSeconds < duracion)
                {
                    texto = lll1lI.lIlll(lll1Il.lIlI1) + "...";
                    spriteBatch.DrawString(fuente, texto,
                        new Vector2(989-fuente.MeasureString(texto).X, 599), Color.Black);
                    spriteBatch.DrawString(fuente, texto,
                        new Vector2(990-fuente.MeasureString(texto).X, 600), Color.White);
                    spriteBatch.Draw(textura, new Vector2(1075, 575), new Rectangle?(lll1II.ll1ll(lll1I1.IlllI)),
                        Color.White, 0, new Vector2(lll1II.ll1ll(lll1I1.IlllI).Height / 2, lll1II.ll1ll(lll1I1.IlllI).Width / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.Draw(textura, new Vector2(1075, 575), new Rectangle?(lll1II.ll1ll(lll1I1.Illl1)),
                        Color.White, giro, new Vector2(lll1II.ll1ll(lll1I1.Illl1).Height / 2, lll1II.ll1ll(lll1I1.Illl1).Width / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.Draw(textura, new Vector2(1075, 575), new Rectangle?(lll1II.ll1ll(lll1I1.IllIl)),
                        Color.White, giro * 1.3f, new Vector2(lll1II.ll1ll(lll1I1.IllIl).Height / 2, lll1II.ll1ll(lll1I1.IllIl).Width / 2), 1, SpriteEffects.None, 0);
                    giro += 0.052333336f;
                    inicio = lll11l.ll1ll;
                }
                else if (duracion > 0)
                    cronometro = null;
            }
        }
    }
}
