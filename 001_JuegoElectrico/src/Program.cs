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
            using (lllll juego = new lllll())
            {
                MandoTeclado.Conectar(juego);
                // XNA elige el multimuestreo que admite la pantalla; MonoGame pide 32 muestras y falla donde no las hay
                juego.Graphic.PreparingDeviceSettings += (o, e) => e.GraphicsDeviceInformation.PresentationParameters.MultiSampleCount = 4;
                juego.Run();
            }
        }
    }
#endif
}
