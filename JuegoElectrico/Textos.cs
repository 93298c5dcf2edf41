/*
 * Keeps every phrase in one flat array loaded from the "Textos" content asset, with two entries
 * per Cadena value: Spanish at the even index and English at the odd one. ElegirIdiomaSistema must
 * run before Traducir, because it is what loads the array.
 */
using System.Globalization;
using Microsoft.Xna.Framework.Content;

namespace JuegoElectrico
{
    class Textos
    {
        public enum Idiomas : short { Español, Ingles }
        public static Idiomas idioma = Idiomas.Español;
        static string[] frases;

        public static string IdiomaSeleccionado()
        {
            if (idioma == Idiomas.Español) return Traducir(Cadena.Español);
            else return Traducir(Cadena.Ingles);
        }


        public static void ElegirIdiomaSistema(ContentManager contenedor)
        {
            string idiomaSistema = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            if (idiomaSistema == "es") idioma = Idiomas.Español;
            else idioma = Idiomas.Ingles;
            frases = contenedor.Load<string[]>("Textos");
        }

        public static void ElegirIdioma(Idiomas seleccionado)
        {
            idioma = seleccionado;
        }

        public static string Traducir(Cadena frase)
        {
            // Example: Cadena value 3 with Ingles (1) reads index 3*2+1 = 7.
            return frases[((int)frase * 2) + (short)idioma];
        }
    }
}
