// Stands in for XNA 4.0's Microsoft.Xna.Framework.GamerServices.Guide, which MonoGame lacks.
// - IsTrialMode: the game has not been bought here, so it is always true (the trial limits apply).
//   Only a test may change it, through SetTrialModeForTests.
// - ShowMarketplace: there is no store, nothing can be bought; trial mode stays on.
// - BeginShowKeyboardInput/EndShowKeyboardInput: instead of the Xbox on-screen keyboard, the text is
//   typed into the game window (needs a GamerServicesComponent). It starts as the default text;
//   printable characters append, Backspace deletes the last one, Enter accepts (End... returns the
//   text), Escape cancels (End... returns null). While it is open IsVisible is true and the window
//   title shows the prompt and the text typed so far.
using System;
using System.Runtime.CompilerServices;
using System.Text;
using JuegoElectrico;

[assembly: InternalsVisibleTo("JuegoElectrico.Tests")]

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        private static volatile bool trialMode = true;
        private static GameWindow ventana;
        private static Teclado teclado;

        public static bool IsTrialMode => trialMode;

        // True while the keyboard input is open.
        public static bool IsVisible => teclado != null;

        /// <summary>FOR TESTS ONLY. The game never calls this; nothing else (no setting, file or
        /// environment variable) can turn trial mode off.</summary>
        internal static void SetTrialModeForTests(bool isTrialMode)
        {
            trialMode = isTrialMode;
        }

        // Nothing is sold here: no purchase can happen, so trial mode stays on.
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description,
                                                          string defaultText, AsyncCallback callback, object state)
        {
            if (ventana == null)
                throw new InvalidOperationException("Guide keyboard input needs a GamerServicesComponent in the game.");
            if (teclado != null)
                throw new InvalidOperationException("The Guide is already visible.");

            teclado = new Teclado
            {
                Resultado = new ResultadoAsincrono(callback, state),
                Texto = new StringBuilder(defaultText ?? ""),
                Aviso = (title ?? "") + (string.IsNullOrEmpty(description) ? "" : " - " + description),
                TituloVentana = ventana.Title,
            };
            MostrarTexto();
            return teclado.Resultado;
        }

        // The typed text once Enter was pressed, or null if Escape cancelled it.
        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return (string)ResultadoAsincrono.Recoger(result);
        }

        internal static void Conectar(GameWindow window)
        {
            if (ventana == window) return;
            if (ventana != null) ventana.TextInput -= TextoEscrito;
            ventana = window;
            ventana.TextInput += TextoEscrito;
        }

        internal static void Desconectar(GameWindow window)
        {
            if (ventana != window) return;
            if (teclado != null) Cerrar(null);
            ventana.TextInput -= TextoEscrito;
            ventana = null;
        }

        // MonoGame sends printable characters here, and Enter, Backspace and Escape as control characters.
        private static void TextoEscrito(object sender, TextInputEventArgs e)
        {
            if (teclado == null) return;
            char c = e.Character;
            if (c == '\r' || c == '\n')
                Cerrar(teclado.Texto.ToString());
            else if (c == '\u001b' || e.Key == Input.Keys.Escape)
                Cerrar(null);
            else if (c == '\b')
            {
                if (teclado.Texto.Length > 0) teclado.Texto.Length--;
                MostrarTexto();
            }
            else if (!char.IsControl(c))
            {
                teclado.Texto.Append(c);
                MostrarTexto();
            }
        }

        private static void MostrarTexto()
        {
            ventana.Title = teclado.Aviso + ": " + teclado.Texto + "_";
        }

        private static void Cerrar(string texto)
        {
            Teclado t = teclado;
            teclado = null;
            ventana.Title = t.TituloVentana;
            t.Resultado.Completar(texto, null, false);
        }

        private sealed class Teclado
        {
            public ResultadoAsincrono Resultado;
            public StringBuilder Texto;
            public string Aviso;
            public string TituloVentana;
        }
    }
}
