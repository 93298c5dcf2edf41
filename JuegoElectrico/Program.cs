namespace JuegoElectrico
{
#if WINDOWS || XBOX
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (Principal juego = new Principal())
            {
                Preparar(juego);
                juego.Run();
            }
        }
        // Lo que el inicio añade al juego antes de correrlo: el mando de teclado donde no hay mando, y el
        // multimuestreo que la pantalla admite (XNA lo elige; MonoGame pide 32 muestras y falla donde no las hay)
        internal static void Preparar(Principal juego)
        {
            MandoTeclado.Conectar(juego);
            juego.Graphic.PreparingDeviceSettings += (o, e) => e.GraphicsDeviceInformation.PresentationParameters.MultiSampleCount = 4;
        }
    }
#endif
}
