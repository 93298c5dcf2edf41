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
            lIll1 = 0,
            lIlIl = 1,
            Fran = 2,
        }
        public static Idiomas ll1ll = Idiomas.lIll1;
        public static ref Idiomas Idioma => ref ll1ll;
        public static void Inicializar(ContentManager contenido) { ll1Il(contenido); }
        public static void Cambiar(Idiomas nuevoIdioma) { ll11I(nuevoIdioma); }
        public static string Texto(Cadena texto) { return lIlll(texto); }
        public static string ll1l1()
        {
            if (ll1ll == Idiomas.lIll1) return lIlll(Cadena.lIlIl);
            else return lIlll(Cadena.lIlII);
        }
        public static void ll1Il(ContentManager contenido)
        {
            string idioma = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            if (idioma == "es") ll1ll = Idiomas.lIll1;
            else ll1ll = Idiomas.lIlIl;
            textos = contenido.Load<string[]>("Textos");
        }
        public static void ll11l(ContentManager contenido)
        {
            textos = contenido.Load<string[]>("Textos");
        }
        public static void ll11I(Idiomas nuevoIdioma)
        { ll1ll = nuevoIdioma; }
        public static string lIlll(Cadena texto)
        { return textos[(int)texto * 2 + (short)ll1ll];}
    }
}
