/*
 * Measures elapsed time as a pausable stopwatch driven by the Contador.TiempoJuego clock, and
 * formats durations as text. While running, the reading is the clock's advance since inicio plus
 * acumulado. Detener adds that advance to acumulado and freezes the reading, and Reanudar restarts
 * counting from the current clock value.
 */
using System;
using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    class Cronometro
    {
        TimeSpan inicio;
        /// <summary>
        /// Time banked from earlier running spans, or the starting offset.
        /// </summary>
        TimeSpan acumulado = TimeSpan.Zero;
        bool detenido = false;
        public Cronometro()
        {
            inicio = Contador.TiempoJuego;
        }
        public Cronometro(TimeSpan tiempoInicial)
        {
            inicio = Contador.TiempoJuego;
            // The stopwatch starts with tiempoInicial already counted, so passing 30 seconds makes
            // Texto return 00:30.000 at once.
            acumulado = tiempoInicial;
        }
        public TimeSpan Transcurrido()
        {
            if (detenido)
                return acumulado;
            else
                return Contador.TiempoJuego.Subtract(inicio).Add(acumulado);
        }
        public void Detener()
        {
            // This guard stops a second Detener from adding the same span twice.
            if (!detenido)
            {
                acumulado += Contador.TiempoJuego.Subtract(inicio);
                detenido = true;
            }
        }
        public void Reanudar()
        {
            // inicio is reset without banking, so only time already held in acumulado carries
            // over.
            detenido = false;
            inicio = Contador.TiempoJuego;
        }
        public String Texto()
        {
            String texto = "";
            // The hour part appears only when it is nonzero, and whole days are not shown. For
            // example, 1h 5m 3.070s gives 1:05:03.070.
            if (Transcurrido().Hours > 0)
                texto = Transcurrido().Hours + ":";

            if (Transcurrido().Minutes >= 10)
                texto = texto + Transcurrido().Minutes;
            else
                texto = texto + "0" + Transcurrido().Minutes;
            texto = texto + ":";
            if (Transcurrido().Seconds >= 10)
                texto = texto + Transcurrido().Seconds;
            else
                texto = texto + "0" + Transcurrido().Seconds;
            texto = texto + ".";

            // Milliseconds are padded to three digits, so 7 becomes 007.
            if (Transcurrido().Milliseconds >= 100)
                texto = texto + Transcurrido().Milliseconds;
            else if (Transcurrido().Milliseconds >= 10)
                texto = texto + "0" + Transcurrido().Milliseconds;
            else
                texto = texto + "00" + Transcurrido().Milliseconds;


            return texto;

        }
        /// <summary>
        /// Formats any TimeSpan with the same rules as the instance version.
        /// </summary>
        public static String Texto(TimeSpan tiempo)
        {
            String texto = "";
            if (tiempo.Hours > 0)
                texto = tiempo.Hours + ":";

            if (tiempo.Minutes >= 10)
                texto = texto + tiempo.Minutes;
            else
                texto = texto + "0" + tiempo.Minutes;
            texto = texto + ":";
            if (tiempo.Seconds >= 10)
                texto = texto + tiempo.Seconds;
            else
                texto = texto + "0" + tiempo.Seconds;
            texto = texto + ".";

            if (tiempo.Milliseconds >= 100)
                texto = texto + tiempo.Milliseconds;
            else if (tiempo.Milliseconds >= 10)
                texto = texto + "0" + tiempo.Milliseconds;
            else
                texto = texto + "00" + tiempo.Milliseconds;


            return texto;

        }
    }
}
