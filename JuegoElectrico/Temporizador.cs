/*
 * Measures elapsed time against the shared game clock Contador.TiempoJuego, with pause and resume:
 * Pausa folds the running span into an accumulated offset, and Reanudar restarts measurement from
 * the current clock.
 */
using System;

namespace JuegoElectrico
{
    class Temporizador
    {
        private TimeSpan tiempo_inicial;
        /// <summary>
        /// Accumulated time, set by the constructor's argument and grown at each pause.
        /// </summary>
        private TimeSpan incremento = TimeSpan.Zero;
        private bool enPausa = false;
        public Temporizador()
        {
            tiempo_inicial = Contador.TiempoJuego;
        }
        public Temporizador(TimeSpan increment)
        {
            tiempo_inicial = Contador.TiempoJuego;
            incremento = increment;
        }
        public TimeSpan Tiempo()
        {
            if (enPausa)
                return incremento;
            else
                return Contador.TiempoJuego.Subtract(tiempo_inicial).Add(incremento);
        }
        public void Pausa()
        {
            // Example: started at 10s and paused at 25s adds 15s, and Tiempo returns that total
            // until Reanudar is called.
            incremento += Contador.TiempoJuego.Subtract(tiempo_inicial);
            enPausa = true;
        }
        public void Reanudar()
        {
            enPausa = false;
            tiempo_inicial = Contador.TiempoJuego;
        }
    }
}
