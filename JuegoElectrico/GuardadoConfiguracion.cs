using Microsoft.Xna.Framework.Storage;

namespace JuegoElectrico
{
    public class GuardadoConfiguracion
    {
        private int estado = 1; // estado de guardar preferencias
        private StorageContainer contenedor;
        private System.IAsyncResult resultado = null;
        public int Guardar(Principal juego)
        {
            if (this.estado == 1) // no se está realizando ninguna operación y no se está
                // esperando a ciclo usuario
            {
                if (juego.DispositivoConfig != null && juego.DispositivoConfig.IsConnected) // si hay algún dispositivo de
                    // almacenamiento conectado
                {
                    try
                    {
                        this.resultado = juego.DispositivoConfig.BeginOpenContainer(juego.NombreContenedorConfig, null, null); // solicitud de
                        // apertura
                        this.estado = 2;
                    }
                    catch // error de apertura
                    {
                        return -1; // hay problemas para abrir container
                    }
                }
                else // no hay ningún dispositivo seleccionado de almacenamiento
                {
                    return -2; // hay que escoger dispositivo de almacenamiento
                }
            }
            else if (this.estado == 2) // esperando a recibir la solicitud de apertura
            {
                if (this.resultado.IsCompleted) // solicitud de apertura ha sido gestionada ok
                {
                    try
                    {
                        this.contenedor = juego.DispositivoConfig.EndOpenContainer(this.resultado);
                        this.estado = 3;
                    }
                    catch
                    {
                        if (this.contenedor != null) this.contenedor.Dispose();
                        return -1;
                    }
                    if (this.contenedor == null) return -1; // hay problemas para abrir container
                }
            }
            else if (this.estado == 3)
            {
                try
                {
                    if (this.contenedor.FileExists(@"config.sav"))
                    // fichero existe, realizar un borrado para sobreescribirlo
                    {
                        this.contenedor.DeleteFile(@"config.sav");
                    }
                    System.IO.Stream flujo;
                    try
                    {
                        flujo = this.contenedor.CreateFile(@"config.sav");
                    }
                    catch
                    {
                        this.contenedor.Dispose();
                        return -1;
                        // hay problemas para escribir la información en el
                        // dispositivo de almacenamiento (puede estar lleno,
                        // protegido contra escritura o extraido durante el proceso)
                    }
                    try
                    {
                        // Crea un serializador XML que será usado para escribir nuestra
                        // clase directamente
                        System.Xml.Serialization.XmlSerializer serializador =
                            new System.Xml.Serialization.XmlSerializer(typeof(DatosCircuito.ParConfig));
                        // Si hay control de la reproducción por defecto y se graba
                        // un fichero de configuración, la variable del volumen
                        // de la música es diferente de la calculada por el control
                        // actual - para no modificar el volumen en el próximo
                        // uso, guardamos el volumen modificado por el control así
                        // cuando se recupere el volumen fijado en el usuario se
                        // recuperará el volumen calculado
                        if (Microsoft.Xna.Framework.Media.MediaPlayer.GameHasControl)
                            juego.ParConfig.volm = Audio.MusicVolume;
                        juego.ParConfig.vole = Audio.EffectsVolume;
                        juego.ParConfig.idi = (short)Traductor.IdiomaActual;
                        // Serializa el contenido del objeto
                        // ParConfig en el fichero
                        serializador.Serialize(flujo, juego.ParConfig);
                    }
                    catch
                    {
                        flujo.Close();
                        this.contenedor.Dispose();
                        return -1;
                        // hay problemas para escribir la información en el
                        // dispositivo de almacenamiento (puede estar lleno,
                        // protegido contra escritura o extraido durante el proceso)
                    }
                    flujo.Close();
                }
                catch // error de apertura
                {
                    this.contenedor.Dispose();
                    return -1; // hay problemas para abrir container
                }
                this.contenedor.Dispose();
                return 1; // operación realizada con éxito
            }
            return 0; // no se ha terminado
        }
    }
}
