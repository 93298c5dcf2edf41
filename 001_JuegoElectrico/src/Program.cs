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
                juego.Run();
        }
    }
#endif
}
