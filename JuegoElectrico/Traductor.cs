/*
 * Holds the current game language and reads translated strings from an array loaded from the
 * content asset Textos, which keeps two entries per string, Spanish then English.
 */
#region Using Statements
using System;     // se utiliza CultureInfo
using Microsoft.Xna.Framework.Content;    // se emplea ContentManager
#endregion

namespace JuegoElectrico
{
    class Traductor
    {
        private static string[] textos;
        public enum Idiomas : short
        {
            Español = 0,
            Ingles = 1,
            Fran = 2,
        }
        public static Idiomas IdiomaActual = Idiomas.Español;
        public static string NombreIdioma()
        {
            if (IdiomaActual == Idiomas.Español) return ObtenerTexto(Cadena.Español);
            else return ObtenerTexto(Cadena.Ingles);
        }
        public static void ElegirIdiomaSistema(ContentManager contenido)
        {
            string idioma = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            // Any system language other than es selects English.
            if (idioma == "es") IdiomaActual = Idiomas.Español;
            else IdiomaActual = Idiomas.Ingles;
            textos = contenido.Load<string[]>("Textos");
        }
        public static void RecargarTextos(ContentManager contenido)
        {
            textos = contenido.Load<string[]>("Textos");
        }
        public static void ElegirIdioma(Idiomas nuevoIdioma)
        { IdiomaActual = nuevoIdioma; }
        /// <summary>
        /// Index is id × 2 + language, so string 3 in English is entry 7; textos is null until
        /// ElegirIdiomaSistema or RecargarTextos has run.
        /// </summary>
        public static string ObtenerTexto(Cadena texto)
        { return textos[(int)texto * 2 + (short)IdiomaActual];}
    }
}
