#region Using Statements
using System;     // se utiliza CultureInfo
using Microsoft.Xna.Framework.Content;    // se emplea ContentManager
#endregion

namespace JuegoElectrico
{
    class lll1lI
    {
        private static string[] textos;
        public enum lll1l1 : short
        {
            lIll1 = 0,
            lIlIl = 1,
            Fran = 2,
        }
        public static lll1l1 ll1ll = lll1l1.lIll1;
        public static ref lll1l1 Idioma => ref ll1ll;
        public static void Inicializar(ContentManager contenido) { ll1Il(contenido); }
        public static void Cambiar(lll1l1 nuevoIdioma) { ll11I(nuevoIdioma); }
        public static string Texto(lll1Il texto) { return lIlll(texto); }
        public static string ll1l1()
        {
            if (ll1ll == lll1l1.lIll1) return lIlll(lll1Il.lIlIl);
            else return lIlll(lll1Il.lIlII);
        }
        public static void ll1Il(ContentManager contenido)
        {
            string idioma = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            if (idioma == "es") ll1ll = lll1l1.lIll1;
            else ll1ll = lll1l1.lIlIl;
            textos = contenido.Load<string[]>("Textos");
        }
        public static void ll11l(ContentManager contenido)
        {
            textos = contenido.Load<string[]>("Textos");
        }
        public static void ll11I(lll1l1 nuevoIdioma)
        { ll1ll = nuevoIdioma; }
        public static string lIlll(lll1Il texto)
        { return textos[(int)texto * 2 + (short)ll1ll];}
    }
}
