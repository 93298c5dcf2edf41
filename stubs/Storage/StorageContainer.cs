// Stands in for XNA 4.0's Microsoft.Xna.Framework.Storage.StorageContainer, which MonoGame lacks.
// A container is a real folder (named as the container) under the device's save root;
// file names are relative to it and may not leave it.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageContainer : IDisposable
    {
        private readonly string carpeta;
        private bool cerrado;

        internal StorageContainer(string carpeta)
        {
            this.carpeta = Path.GetFullPath(carpeta);
        }

        public bool FileExists(string file)
        {
            return File.Exists(Ruta(file));
        }

        public Stream OpenFile(string file, FileMode fileMode)
        {
            return File.Open(Ruta(file), fileMode);
        }

        public Stream CreateFile(string file)
        {
            return File.Create(Ruta(file));
        }

        public void DeleteFile(string file)
        {
            string ruta = Ruta(file);
            if (!File.Exists(ruta)) throw new FileNotFoundException("No such file in the container.", file);
            File.Delete(ruta);
        }

        // Names of the files at the top of the container, without folder.
        public string[] GetFileNames()
        {
            Abierto();
            string[] rutas = Directory.GetFiles(carpeta);
            for (int i = 0; i < rutas.Length; i++) rutas[i] = Path.GetFileName(rutas[i]);
            return rutas;
        }

        // Closes the container; using it afterwards throws ObjectDisposedException. Safe to repeat.
        public void Dispose()
        {
            cerrado = true;
        }

        private void Abierto()
        {
            if (cerrado) throw new ObjectDisposedException(nameof(StorageContainer));
        }

        private string Ruta(string file)
        {
            Abierto();
            if (file == null) throw new ArgumentNullException(nameof(file));
            string ruta = Path.GetFullPath(Path.Combine(carpeta, file));
            if (!ruta.StartsWith(carpeta + Path.DirectorySeparatorChar, StringComparison.Ordinal))
                throw new ArgumentException("The file name must stay inside the container: " + file, nameof(file));
            return ruta;
        }
    }
}
