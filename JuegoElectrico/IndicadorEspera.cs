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
        Cronometro cronometro;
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
            cronometro = new Cronometro();
            giro = 0;
            duracion = 0;
            inicio = Contador.TiempoJuego;
        }
        public void Iniciar(double segundos)
        {
            cronometro = new Cronometro();
            giro = 0;
            duracion = segundos;
            inicio = Contador.TiempoJuego;
        }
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
                if (duracion == 0 || cronometro.Transcurrido().TotalSeconds < duracion)
                {
                    texto = Traductor.ObtenerTexto(Cadena.Cargando) + "...";
                    spriteBatch.DrawString(fuente, texto,
                        new Vector2(989-fuente.MeasureString(texto).X, 599), Color.Black);
                    spriteBatch.DrawString(fuente, texto,
                        new Vector2(990-fuente.MeasureString(texto).X, 600), Color.White);
                    spriteBatch.Draw(textura, new Vector2(1075, 575), UiRect.RectSimple(Recorte.Cuadro1),
                        Color.White, 0, new Vector2(UiRect.RectSimple(Recorte.Cuadro1).Height / 2, UiRect.RectSimple(Recorte.Cuadro1).Width / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.Draw(textura, new Vector2(1075, 575), UiRect.RectSimple(Recorte.Cuadro2),
                        Color.White, giro, new Vector2(UiRect.RectSimple(Recorte.Cuadro2).Height / 2, UiRect.RectSimple(Recorte.Cuadro2).Width / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.Draw(textura, new Vector2(1075, 575), UiRect.RectSimple(Recorte.Cuadro3),
                        Color.White, giro * 1.3f, new Vector2(UiRect.RectSimple(Recorte.Cuadro3).Height / 2, UiRect.RectSimple(Recorte.Cuadro3).Width / 2), 1, SpriteEffects.None, 0);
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
                if (duracion == 0 || cronometro.Transcurrido().TotalSeconds < duracion)
                {
                    texto = Traductor.ObtenerTexto(Cadena.Guardando) + "...";
                    spriteBatch.DrawString(fuente, texto,
                        new Vector2(989-fuente.MeasureString(texto).X, 599), Color.Black);
                    spriteBatch.DrawString(fuente, texto,
                        new Vector2(990-fuente.MeasureString(texto).X, 600), Color.White);
                    spriteBatch.Draw(textura, new Vector2(1075, 575), UiRect.RectSimple(Recorte.Cuadro1),
                        Color.White, 0, new Vector2(UiRect.RectSimple(Recorte.Cuadro1).Height / 2, UiRect.RectSimple(Recorte.Cuadro1).Width / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.Draw(textura, new Vector2(1075, 575), UiRect.RectSimple(Recorte.Cuadro2),
                        Color.White, giro, new Vector2(UiRect.RectSimple(Recorte.Cuadro2).Height / 2, UiRect.RectSimple(Recorte.Cuadro2).Width / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.Draw(textura, new Vector2(1075, 575), UiRect.RectSimple(Recorte.Cuadro3),
                        Color.White, giro * 1.3f, new Vector2(UiRect.RectSimple(Recorte.Cuadro3).Height / 2, UiRect.RectSimple(Recorte.Cuadro3).Width / 2), 1, SpriteEffects.None, 0);
                    giro += 0.052333336f;
                    inicio = Contador.TiempoJuego;
                }
                else if (duracion > 0)
                    cronometro = null;
            }
        }
    }
}
