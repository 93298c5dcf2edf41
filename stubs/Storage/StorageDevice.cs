// Stands in for XNA 4.0's Microsoft.Xna.Framework.Storage.StorageDevice, which MonoGame lacks.
// There is one device: a folder on this computer (the save root). The selector shows no UI,
// it picks that folder. Save root: $JUEGOELECTRICO_SAVE_ROOT if set, else
// <LocalApplicationData>/ElectricRacingCar ($XDG_DATA_HOME/ElectricRacingCar or
// ~/.local/share/ElectricRacingCar on Linux). Each container is a sub-folder named as the container.
using System;
using System.IO;
using JuegoElectrico;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        internal const string VariableRaiz = "JUEGOELECTRICO_SAVE_ROOT";

        private readonly string raiz;

        private StorageDevice(string raiz)
        {
            this.raiz = raiz;
        }

        // Connected while its folder exists (a deleted folder is like an unplugged memory unit).
        public bool IsConnected => Directory.Exists(raiz);

        public static IAsyncResult BeginShowSelector(AsyncCallback callback, object state)
        {
            ResultadoAsincrono r = new ResultadoAsincrono(callback, state);
            StorageDevice device = null;
            try
            {
                string carpeta = RaizGuardado();
                Directory.CreateDirectory(carpeta);
                device = new StorageDevice(carpeta);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                // No usable folder: the same as a player closing the selector without a device.
            }
            r.Completar(device, null, true);
            return r;
        }

        // The player's own device is the same local folder.
        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return BeginShowSelector(callback, state);
        }

        // Null when no device could be chosen.
        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)ResultadoAsincrono.Recoger(result);
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            if (displayName == null) throw new ArgumentNullException(nameof(displayName));
            if (displayName.Trim().Length == 0 || displayName == "." || displayName == ".."
                || displayName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                || displayName.IndexOfAny(new[] { '/', '\\', ':' }) >= 0)
                throw new ArgumentException("Invalid container name: " + displayName, nameof(displayName));

            ResultadoAsincrono r = new ResultadoAsincrono(callback, state);
            StorageContainer container = null;
            Exception error = null;
            try
            {
                if (!IsConnected) throw new InvalidOperationException("The storage device is not connected.");
                string carpeta = Path.Combine(raiz, displayName);
                Directory.CreateDirectory(carpeta);
                container = new StorageContainer(carpeta);
            }
            catch (Exception e)
            {
                error = e;
            }
            r.Completar(container, error, true);
            return r;
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)ResultadoAsincrono.Recoger(result);
        }

        private static string RaizGuardado()
        {
            string raiz = Environment.GetEnvironmentVariable(VariableRaiz);
            if (string.IsNullOrEmpty(raiz))
            {
                string datos = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                                                         Environment.SpecialFolderOption.DoNotVerify);
                if (string.IsNullOrEmpty(datos)) datos = AppContext.BaseDirectory;
                raiz = Path.Combine(datos, "ElectricRacingCar");
            }
            return Path.GetFullPath(raiz);
        }
    }
}
