/*
 * Shows a message box centered on a 1280x720 screen, with up to two button prompts, and reports
 * which one the first player pressed. The constructors load the background, button sheet and two
 * fonts, then wrap the message into lines no wider than 525 pixels measured with the text font.
 * The caller draws it each frame with Dibujar and polls LeerRespuesta. An empty label hides its
 * prompt and disables its answer. Codigo holds an integer the caller supplies, or 0 from the
 * shorter constructor, and nothing here reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JuegoElectrico
{
    class VentanaMensaje
    {
        Texture2D fondo, botones;
        SpriteFont fuenteTexto, fuenteBotones;
        String textoAceptar, textoVolver;
        string[] lineas;
        public int Codigo;

        public VentanaMensaje(ContentManager content, string mensaje, string aceptar, string volver)
        {
            fondo = content.Load<Texture2D>("Graficos/VentanaAd");
            botones = content.Load<Texture2D>("Graficos/Botones");
            fuenteTexto = content.Load<SpriteFont>("Fuentes/Panel18");
            fuenteBotones = content.Load<SpriteFont>("Fuentes/Normal16N");
            lineas = DividirLineas(mensaje, 525);
            textoAceptar = aceptar;
            textoVolver = volver;
            Codigo = 0;
        }

        /// <summary>
        /// Same as the first constructor, but stores the given codigo.
        /// </summary>
        public VentanaMensaje(ContentManager content, string mensaje, string aceptar, string volver, int codigo)
        {
            fondo = content.Load<Texture2D>("Graficos/VentanaAd");
            botones = content.Load<Texture2D>("Graficos/Botones");
            fuenteTexto = content.Load<SpriteFont>("Fuentes/Panel18");
            fuenteBotones = content.Load<SpriteFont>("Fuentes/Normal16N");
            lineas = DividirLineas(mensaje, 525);
            textoAceptar = aceptar;
            textoVolver = volver;
            Codigo = codigo;
        }

        /// <summary>
        /// Returns 1 for Space or player one's A when an accept label exists, 2 for the B key or
        /// player one's B when a back label exists, otherwise 0; accept is tested first, so
        /// pressing both in one frame yields 1.
        /// </summary>
        public int LeerRespuesta()
        {
            if (textoAceptar != "" && (EntradaMando.Pulsado(Keys.Space) || EntradaMando.Pulsado(Jugador.Uno, Buttons.A)))
                return 1;
            else if (textoVolver != "" && (EntradaMando.Pulsado(Keys.B) || EntradaMando.Pulsado(Jugador.Uno, Buttons.B)))
                return 2;
            else
                return 0;
        }

        public void Dibujar(SpriteBatch spriteBatch)
        {
            // Using the texture's own center as origin places it at the screen center, 640,360.
            spriteBatch.Draw(fondo, new Vector2(1280 / 2, 720 / 2), null, Color.White, 0, new Vector2(fondo.Width / 2, fondo.Height / 2), 1, SpriteEffects.None, 0);
            for (int n = 0; n < lineas.Length; n++)
            {
                // Both branches center the block on y 300: three lines land at 270, 300, 330; four
                // lines truncate (4-1)/2 to 1 and use base 285, giving 255, 285, 315, 345.
                if (lineas.Length % 2 != 0)
                    spriteBatch.DrawString(fuenteTexto, lineas[n], new Vector2(1280 / 2 - fuenteTexto.MeasureString(lineas[n]).X / 2, 720 / 2 - 60 + 30 * (n - (lineas.Length - 1) / 2)), Color.Black);
                else
                    spriteBatch.DrawString(fuenteTexto, lineas[n], new Vector2(1280 / 2 - fuenteTexto.MeasureString(lineas[n]).X / 2, 720 / 2 - 75 + 30 * (n - (lineas.Length - 1) / 2)), Color.Black);
            }
            if (textoAceptar != "")
            {
                // Icon plus label spans the label width plus 50, and this pair is centered on x
                // 470, with the label starting 50 pixels right of the icon; the back pair below is
                // centered on x 810.
                spriteBatch.Draw(botones, new Vector2(470 - (fuenteBotones.MeasureString(textoAceptar).X + 50) / 2, 430), UiRect.RectSimple(Recorte.BotonA), Color.White);
                spriteBatch.DrawString(fuenteBotones, textoAceptar, new Vector2(520 - (fuenteBotones.MeasureString(textoAceptar).X + 50) / 2, 430), Color.Black);
            }
            if (textoVolver != "")
            {
                spriteBatch.Draw(botones, new Vector2(810 - (fuenteBotones.MeasureString(textoVolver).X + 50) / 2, 430), UiRect.RectSimple(Recorte.BotonB), Color.White);
                spriteBatch.DrawString(fuenteBotones, textoVolver, new Vector2(860 - (fuenteBotones.MeasureString(textoVolver).X + 50) / 2, 430), Color.Black);
            }
        }

        /// <summary>
        /// Splits on '\n' first so explicit breaks always start a new line, then wraps each
        /// paragraph at spaces. actual is the index in resultado of the line being built.
        /// </summary>
        string[] DividirLineas(String texto, int anchoMaximo)
        {
            String linea = texto;
            int corte = 0, ultimoEspacio = 0, actual = 0;
            List<String> resultado = new List<String>();
            for (int i = 0; i < texto.Split('\n').Length && texto.Split('\n')[i] != null; i++)
            {
                linea = texto.Split('\n')[i];
                while (fuenteTexto.MeasureString(linea).X > anchoMaximo)
                {
                    corte = 0;
                    while (corte + 1 < linea.Length && linea[corte] != ' ' && fuenteTexto.MeasureString(linea.Substring(0, corte + 1)).X < anchoMaximo)
                        corte++;
                    resultado.Add(linea.Substring(0, corte));
                    // Extends the line one word at a time; ultimoEspacio keeps the index just past
                    // the space before the word being added, so when the loop exits it marks where
                    // the overflowing word begins.
                    while (fuenteTexto.MeasureString(resultado[actual]).X < anchoMaximo)
                    {
                        corte++;
                        ultimoEspacio = corte;
                        while (corte + 1 < linea.Length && linea[corte] != ' ')
                            corte++;
                        resultado[actual] = linea.Substring(0, corte);
                    }
                    // Example: for "aa bb cc dd" where "aa bb" fits but "aa bb cc" does not, the
                    // line grows to "aa bb cc", is cut back to "aa bb " (trailing space kept) and
                    // "cc dd" is wrapped next.
                    resultado[actual] = linea.Substring(0, ultimoEspacio);
                    linea = linea.Substring(ultimoEspacio);
                    actual++;
                }
                // What is left fits, or the paragraph was never too wide, so it becomes a line of
                // its own.
                resultado.Add(linea);
                actual++;
            }
            return resultado.ToArray();
        }
    }
}
