using System;

namespace JuegoElectrico
{
    class Temporizador
    {
        private TimeSpan tiempo_inicial;
        private TimeSpan incremento = TimeSpan.Zero;
        private bool enPausa = false;
        public Temporizador()
        {
            tiempo_inicial = TiempoActual.tiempo;
        }
        public Temporizador(TimeSpan increment)
        {
            tiempo_inicial = TiempoActual.tiempo;
            incremento = increment;
        }
        public TimeSpan Tiempo()
        {
            if (enPausa)
                return incremento;
            else
                return TiempoActual.tiempo.Subtract(tiempo_inicial).Add(incremento);
        }
        public void Pausa()
        {
            incremento += TiempoActual.tiempo.Subtract(tiempo_inicial);
            enPausa = true;
        }
        public void Reanudar()
        {
            enPausa = false;
            tiempo_inicial = TiempoActual.tiempo;
        }
    }
}
